/// <summary>
/// The name the callers use for the profile; its entries and keys are those of SettingProfileOld.
/// </summary>
public class SettingProfile : SettingProfileOld
{
}
