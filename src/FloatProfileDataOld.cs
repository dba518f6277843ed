using UnityEngine;

/// <summary>
/// One saved number of the profile: its PlayerPrefs key and the value a new save starts with.
/// </summary>
public class FloatProfileDataOld
{
	readonly string key;
	readonly float defaultValue;

	public FloatProfileDataOld(string key, float defaultValue)
	{
		this.key = key;
		this.defaultValue = defaultValue;
	}

	public void Set(float value)
	{
		PlayerPrefs.SetFloat(key, value);
	}

	public static explicit operator float(FloatProfileDataOld data)
	{
		return PlayerPrefs.GetFloat(data.key, data.defaultValue);
	}
}
