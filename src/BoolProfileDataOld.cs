using UnityEngine;

/// <summary>
/// One saved flag of the profile, kept as 1 or 0 under its PlayerPrefs key.
/// </summary>
public class BoolProfileDataOld
{
	readonly string key;
	readonly bool defaultValue;

	public BoolProfileDataOld(string key, bool defaultValue)
	{
		this.key = key;
		this.defaultValue = defaultValue;
	}

	public void Set(bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static explicit operator bool(BoolProfileDataOld data)
	{
		return PlayerPrefs.GetInt(data.key, data.defaultValue ? 1 : 0) == 1;
	}
}
