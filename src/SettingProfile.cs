/// <summary>
/// The name the callers use for the profile; its entries and keys are those of SettingProfileOld,
/// and the spin timer has one of its own.
/// </summary>
public class SettingProfile : SettingProfileOld
{
	public FloatProfileDataOld timeCountNowSpinEncryptionSocial { get; set; } = new FloatProfileDataOld("timeCountNowSpin", 0);
}
