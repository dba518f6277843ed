// Stand-in for PlayerPrefsX, the community PlayerPrefs helper: flags and long numbers stored
// through PlayerPrefs.
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool GetBool(string name) { return GetBool(name, false); }
    public static bool GetBool(string name, bool defaultValue) { return PlayerPrefs.GetInt(name, defaultValue ? 1 : 0) == 1; }
    public static bool SetBool(string name, bool value)
    {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
        return true;
    }

    public static long GetLong(string key, long defaultValue)
    {
        return long.TryParse(PlayerPrefs.GetString(key, ""), out long value) ? value : defaultValue;
    }
    public static void SetLong(string key, long value) { PlayerPrefs.SetString(key, value.ToString()); }
}
