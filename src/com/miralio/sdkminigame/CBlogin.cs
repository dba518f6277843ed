namespace com.miralio.sdkminigame
{
/// <summary>
/// Result of FacebookManager.FacebookLoginReadPermission: 1 when the login succeeded, 0 when it
/// failed or was cancelled.
/// </summary>
public delegate void CBlogin(int status);
}
