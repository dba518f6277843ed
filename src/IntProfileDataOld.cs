using UnityEngine;

/// <summary>
/// One saved whole number of the profile: its PlayerPrefs key and the value a new save starts with.
/// </summary>
public class IntProfileDataOld
{
	readonly string key;
	readonly int defaultValue;

	public IntProfileDataOld(string key, int defaultValue)
	{
		this.key = key;
		this.defaultValue = defaultValue;
	}

	public void Set(int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static explicit operator int(IntProfileDataOld data)
	{
		return PlayerPrefs.GetInt(data.key, data.defaultValue);
	}
}
