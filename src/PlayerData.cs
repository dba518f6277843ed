/*
 * Builds a snapshot of the current save for the cloud. FromSave reads each counter and level
 * through Constants, and the per-level tables from ProfileManager's profile.
 */
using System.Linq;

/// <summary>The whole save as the cloud keeps it (JSON).</summary>
public class PlayerData
{
    public int rocket, shield, support, gold, crystal, energy;
    public int highScore, levelCompleted, levelMissile, levelSupport, levelShield;
    public int[] lockPlane, levelPlane, levelScore, starLevel;

    /// <summary>The player's save as it stands now.</summary>
    public static PlayerData FromSave()
    {
        SettingProfile profile = ProfileManager.settingProfile;
        // lockPlane and levelPlane take 12 entries, for indexes 0 to 11. levelScore and starLevel
        // are as long as the profile's arrays, with each element cast to int.
        return new PlayerData
        {
            rocket = Constants.GetRocket(), shield = Constants.GetShield(), support = Constants.GetSupport(),
            gold = Constants.GetGold(), crystal = Constants.GetCrystal(), energy = Constants.GetEnergy(),
            highScore = Constants.GetTotalHighScore(), levelCompleted = Constants.GetLevelCompleted(),
            levelMissile = Constants.GetLevelMissile(), levelSupport = Constants.GetLevelSupport(), levelShield = Constants.GetLevelShield(),
            lockPlane = Enumerable.Range(0, 12).Select(Constants.GetLockPlane).ToArray(),
            levelPlane = Enumerable.Range(0, 12).Select(Constants.GetLevelPlane).ToArray(),
            levelScore = profile.highScoreEncryption.Select(v => (int)v).ToArray(),
            starLevel = profile.starLevelEncryption.Select(v => (int)v).ToArray(),
        };
    }
}
