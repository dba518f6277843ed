namespace com.miralio.sdkminigame
{
/// <summary>
/// A number returned by FacebookManager: the player's best score on Facebook.
/// </summary>
public delegate void OnFBReturnIntListener(int value);
}
