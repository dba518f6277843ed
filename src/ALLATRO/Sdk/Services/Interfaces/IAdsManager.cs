namespace ALLATRO.Sdk.Services.Interfaces
{
    /// <summary>The ad service as the game reaches it through SdkManager.</summary>
    public interface IAdsManager
    {
        /// <summary>Closes the ad popup last shown; true when the back press was used for that.</summary>
        bool OnBack();
    }
}
