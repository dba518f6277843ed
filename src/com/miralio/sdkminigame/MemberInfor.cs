namespace com.miralio.sdkminigame
{
/// <summary>
/// The player's Facebook profile as FacebookManager sends it to the SDK server, written to JSON
/// by LitJson with these field names.
/// </summary>
public class MemberInfor
{
    public string ProvideId = string.Empty;
    public string Provide = string.Empty;
    public string Email = string.Empty;
    public string Name = string.Empty;
    public string Gender = string.Empty;
    public string TimeZone = string.Empty;
    /// <summary>
    /// "min-max" of the Facebook age range; either side may be empty, e.g. "21-".
    /// </summary>
    public string AgeRange = string.Empty;
    public string DeviceId = string.Empty;
    /// <summary>
    /// UtilSDK.CheckOS: 1 Android, 2 iOS, 0 anything else.
    /// </summary>
    public byte UserOS;
}
}
