namespace ALLATRO.Sdk.Services.Interfaces
{
    /// <summary>Which copy of the player data wins a conflict: the one on this device or the saved game.</summary>
    public enum DataId
    {
        LOCAL,
        REMOTE
    }
}
