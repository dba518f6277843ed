namespace ALLATRO.Sdk.Services.Interfaces
{
    /// <summary>
    /// A service of the SDK that SdkManager keeps under its ServiceType. It has no members of its
    /// own; the typed contracts (IAdsManager, IMoreGamesManager) say what each service offers.
    /// </summary>
    public interface IG2Service
    {
    }
}
