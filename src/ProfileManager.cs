/// <summary>
/// Holds the player's profile, whose entries read and write the save.
/// </summary>
public static class ProfileManager
{
	public static SettingProfile settingProfile = new SettingProfile();
}
