namespace com.miralio.sdkminigame
{
/// <summary>
/// A FacebookManager request that failed, with the message to show or log.
/// </summary>
public delegate void OnFBErrorListener(string message);
}
