namespace ALLATRO.Sdk.Services.Manager
{
    /// <summary>The key under which SdkManager keeps each registered service.</summary>
    public enum ServiceType
    {
        ADVERTISEMENT,
        MORE_GAME
    }
}
