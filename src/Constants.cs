/*
 * Holds the player's saved progress and the values of the game in play, as static fields and
 * accessors. Most Get and Set pairs read and write an entry of ProfileManager.settingProfile; a
 * few use their own PlayerPrefs keys. The in-game totals are seeded from the store when the class
 * is first touched, changed during play through Add and Increase calls, and only reach the store
 * again when a Save or Set call writes them. ResetAll clears the per-game counters between games.
 */
using System;
using UnityEngine;

/// <summary>
/// The player's progress and the values of the game in play. The saved values stand on
/// ProfileManager.settingProfile or on their own PlayerPrefs keys; the in-game values (lastCoin,
/// lastCrystal, energyToPlay, the item totals) are changed during play and written by the Save
/// functions.
/// </summary>
public static class Constants
{
	/// <summary>
	/// Read on every call, so each Get and Set goes to whatever settingProfile holds at that
	/// moment.
	/// </summary>
	static SettingProfile Profile { get { return ProfileManager.settingProfile; } }

	// In-game values.
	public static IntValue lastCoin = new IntValue(GetGold());
	/// <summary>
	/// These initializers run when Constants is first used and read the profile right away, so
	/// ProfileManager.settingProfile must already be set by then.
	/// </summary>
	public static IntValue lastCrystal = new IntValue(GetCrystal());
	public static IntValue energyToPlay = new IntValue(GetEnergy());
	public static IntValue totalRocketClick = new IntValue(GetRocket());
	public static IntValue totalSupportClick = new IntValue(GetSupport());
	public static IntValue totalShieldClick = new IntValue(GetShield());
	public static IntValue currentPlane = new IntValue(1);
	public static IntValue currentLevel = new IntValue(1);
	public static IntValue isplayonline = new IntValue(0);
	public static IntValue isEnless = new IntValue(0);
	public static IntValue attackPlane = new IntValue(0);
	public static IntValue defendPlane = new IntValue(0);
	public static IntValue energyPlane = new IntValue(0);
	public static IntValue levelMissile = new IntValue(GetLevelMissile());
	public static IntValue levelSupport = new IntValue(GetLevelSupport());
	public static IntValue levelShield = new IntValue(GetLevelShield());
	public static IntValue dmgRocket = new IntValue(0);
	public static IntValue dmgSupport = new IntValue(0);
	public static IntValue countSaveMe = new IntValue(0);
	public static IntValue totalSaveMe = new IntValue(0);
	public static RewardedAdsType TypeTabTop;

	public static int lastscore;
	public static int totalHit;
	public static int currentTotalEnemy;
	public static int shield;
	public static int useNukeBomb, useRocket, useSupport, useShield;
	public static int countMiniBoss, countBoss;
	public static int levelLose;
	public static int loseCount;
	public static int controlType;
	/// <summary>
	/// A plain copy taken once at class start; later SetCountSpin calls do not update it.
	/// </summary>
	public static int countSpin = GetCountSpin();
	public static int countRateGame;
	public static int countNotifiAchievement;
	public static int goToMainMenuSceneTime;
	public static int numberWatchEnergy, numberWatchGold, numberWatchCrystal;
	public static int isDropEngineToZeroToday;
	public static int energyUsedToday;
	public static float isShake;
	/// <summary>
	/// Starts from the saved time left with no time taken off, and isX2Coin stays false until
	/// CountTimeX2Coin runs, so LoadTimeX2Coin has to be called at start.
	/// </summary>
	public static float currentTimeX2Coin = (float)ProfileManager.settingProfile.TimeX2Coin;

	public static bool isGamePaused, isMoveMap, isSaveMe, isRestartFire, lose, won;
	public static bool isShowAnim, isShowUpgrade, isShareFromCaptureScreenShot;
	public static bool isReduce10Percent, isX2Coin, isX2Reward;
	public static bool PlaneFull = false;

	// Gold, crystal and energy: Add changes the in-game value, Save stores it, Get and Set read and
	// write the store.
	public static void AddCoin(int amount) { lastCoin.Value += amount; }
	/// <summary>
	/// AddCoin only changes lastCoin; nothing is stored until this writes the in-game total back as
	/// the saved gold.
	/// </summary>
	public static void SaveCoin() { SetGold(lastCoin.Value); }
	public static int GetGold() { return (int)Profile.goldEncryption; }
	public static void SetGold(int value) { Profile.goldEncryption.Set(value); }

	public static void AddCrystal(int amount) { lastCrystal.Value += amount; }
	/// <summary>
	/// Crystal has no Set of its own, so this writes the profile entry directly.
	/// </summary>
	public static void SaveCrystal() { Profile.crystalEncryption.Set(lastCrystal.Value); }
	public static int GetCrystal() { return (int)Profile.crystalEncryption; }

	public static void AddEnergy(int amount) { energyToPlay.Value += amount; }
	public static void SaveEnergy() { SetEnergy(energyToPlay.Value); }
	public static int GetEnergy() { return (int)Profile.energyEncryption; }
	public static void SetEnergy(int value) { Profile.energyEncryption.Set(value); }

	// Items.
	public static int GetRocket() { return (int)Profile.rocketEncryption; }
	public static void SetRocket(int value) { Profile.rocketEncryption.Set(value); }
	public static int GetSupport() { return (int)Profile.supportEncryption; }
	public static void SetSupport(int value) { Profile.supportEncryption.Set(value); }
	public static int GetShield() { return (int)Profile.shieldEncryption; }
	public static void SetShield(int value) { Profile.shieldEncryption.Set(value); }

	public static void SaveItem()
	{
		// The click totals, after use during play, become the stored item counts.
		SetRocket(totalRocketClick.Value);
		SetSupport(totalSupportClick.Value);
		SetShield(totalShieldClick.Value);
	}

	public static int GetLevelMissile() { return (int)Profile.levelMissile; }
	public static void SetLevelMissile(int value) { Profile.levelMissile.Set(value); }
	public static int GetLevelSupport() { return (int)Profile.levelSupport; }
	public static void SetLevelSupport(int value) { Profile.levelSupport.Set(value); }
	public static int GetLevelShield() { return (int)Profile.levelShield; }
	public static void SetLevelShield(int value) { Profile.levelShield.Set(value); }

	// Planes, by index from 0: plane n is index n - 1.
	public static int GetLockPlane(int index) { return (int)Profile.lockPlaneEncryption[index]; }
	public static void SetLockPlane(int index, int value) { Profile.lockPlaneEncryption[index].Set(value); }
	public static int GetLevelPlane(int index) { return (int)Profile.levelPlaneEncryption[index]; }
	public static void SetLevelPlane(int index, int value) { Profile.levelPlaneEncryption[index].Set(value); }
	public static int GetCardCollectPlane(int index) { return PlayerPrefs.GetInt("CardCollectPlane" + index, 0); }
	public static void SetCardCollectPlane(int index, int value) { PlayerPrefs.SetInt("CardCollectPlane" + index, value); }
	public static int GetLevelRankPlane(int index) { return PlayerPrefs.GetInt("LevelRankPlane" + index, 0); }
	public static string GetNamePlaneUpgrade() { return PlayerPrefs.GetString("NamePlaneUpgrade", string.Empty); }

	// The daily cards: each flag counts for the day it was set on only.
	public static int GetReceiveCard1() { return GetDaily("ReceiveCard1"); }
	public static void SetReceiveCard1(int value) { SetDaily("ReceiveCard1", value); }
	public static int GetReceiveCard2() { return GetDaily("ReceiveCard2"); }
	public static void SetReceiveCard2(int value) { SetDaily("ReceiveCard2", value); }

	static int GetDaily(string key)
	{
		// A value counts only on the day it was set. For example, a value of 1 stored yesterday
		// reads as 0 today, even though the int is still stored. A key that was never set returns
		// an empty day string, which never matches, so it reads 0.
		return PlayerPrefs.GetString(key + "Day") == DateTime.Today.ToString("yyyyMMdd") ? PlayerPrefs.GetInt(key, 0) : 0;
	}

	static void SetDaily(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		// The day is written next to the value so that GetDaily can tell a stale flag from
		// today's.
		PlayerPrefs.SetString(key + "Day", DateTime.Today.ToString("yyyyMMdd"));
	}

	// Levels, scores and achievements.
	public static int GetLevelCompleted() { return (int)Profile.levelCompletedEncryption; }
	public static void SetLevelCompleted(int value) { Profile.levelCompletedEncryption.Set(value); }
	public static int GetTotalHighScore() { return (int)Profile.totalHighScoreEncryption; }
	public static void SetTotalHighScore(int value) { Profile.totalHighScoreEncryption.Set(value); }
	public static void SetHighScore(int index, int value) { Profile.highScoreEncryption[index].Set(value); }
	public static void SetLevelStar(int index, int value) { Profile.starLevelEncryption[index].Set(value); }

	public static int GetStar()
	{
		int stars = 0;
		// Sums the stars of every level entry. Levels not yet played add whatever their entries
		// hold.
		foreach (IntProfileDataOld star in Profile.starLevelEncryption)
		{
			stars += (int)star;
		}
		return stars;
	}

	public static int GetProgressLevel(int id)
	{
		// The key is built from currentLevel's text and the id, so the same id gives a separate
		// value for each level.
		return PlayerPrefs.GetInt("ProgressLevel" + currentLevel.ToString() + "-" + id.ToString(), 0);
	}

	public static int GetAchievementProcess(int index) { return (int)Profile.achievementEncryption[index]; }
	/// <summary>
	/// The id is counted from 1: id 3 raises achievement entry 2 by one from its current stored
	/// value.
	/// </summary>
	public static void SaveAchievement1(int id) { Profile.achievementEncryption[id - 1].Set(GetAchievementProcess(id - 1) + 1); }

	/// <summary>Raises the game's score; in an online game it is also the player's own score in the ranking.</summary>
	public static void AddScore(int score)
	{
		lastscore += score;
		// In an online game, the running total is also copied to the local player's entry in
		// OnlineManager, so the ranking shows the same score.
		if (isplayonline.Value == 1)
		{
			OnlineManager.getInstance().me.score = lastscore;
		}
	}

	public static void IncreaseHit() { totalHit++; }

	/// <summary>Clears the counters of the game in play.</summary>
	public static void ResetAll()
	{
		// Only per-game counters are reset. Coins, crystal, energy, item totals, currentLevel and
		// the x2 state are left as they are.
		lastscore = 0;
		totalHit = 0;
		currentTotalEnemy = 0;
		countSaveMe.Value = 0;
		totalSaveMe.Value = 0;
		useNukeBomb = useRocket = useSupport = useShield = 0;
		countMiniBoss = countBoss = 0;
		isGamePaused = isSaveMe = isRestartFire = lose = won = false;
		isShake = 0f;
	}

	// Spins, videos, shares, invites and purchases.
	public static int GetCountSpin() { return (int)Profile.countSpinWheel; }
	public static void SetCountSpin(int value) { Profile.countSpinWheel.Set(value); }
	public static int GetWatchEnergy() { return (int)Profile.watchEnergy; }
	public static void SetWatchEnergy(int value) { Profile.watchEnergy.Set(value); }
	public static int GetWatchGold() { return (int)Profile.watchGold; }
	public static void SetWatchGold(int value) { Profile.watchGold.Set(value); }
	public static int GetWatchCrystal() { return (int)Profile.watchCrystal; }
	public static void SetWatchCrystal(int value) { Profile.watchCrystal.Set(value); }
	public static int GetInviteEnergy() { return PlayerPrefs.GetInt("InviteEnergy", 0); }
	public static int GetInviteGold() { return PlayerPrefs.GetInt("InviteGold", 0); }
	public static int GetInviteCrystal() { return PlayerPrefs.GetInt("InviteCrystal", 0); }
	public static int GetShareFb() { return PlayerPrefs.GetInt("ShareFb", 0); }
	public static int GetShareTwitter() { return PlayerPrefs.GetInt("ShareTwitter", 0); }
	public static int GetShareFbImage() { return PlayerPrefs.GetInt("ShareFbImage", 0); }
	public static int GetShareTwitterImage() { return PlayerPrefs.GetInt("ShareTwitterImage", 0); }
	public static int GetVip() { return (int)Profile.vipGalaxy; }
	public static int GetOneTimePurchase() { return PlayerPrefs.GetInt("OneTimePurchase", 0); }
	public static void SetOneTimePurchase(int value) { PlayerPrefs.SetInt("OneTimePurchase", value); }
	public static int GetX2Gold() { return PlayerPrefs.GetInt("X2Gold", 0); }
	public static void SetX2Gold(int value) { PlayerPrefs.SetInt("X2Gold", value); }
	/// <summary>Saves the x2-gold time left, with the moment it was saved (TimeSaveX2Coin).</summary>
	public static void SetTimeX2Coin(float value)
	{
		Profile.TimeX2Coin.Set(value);
		// Stores the current moment as a tick count, so that LoadTimeX2Coin can measure how long
		// the game was closed.
		PlayerPrefs.SetString("TimeSaveX2Coin", DateTime.Now.Ticks.ToString());
	}

	/// <summary>At start, the x2-gold time left: the time saved at quit less the seconds since (TimeSaveX2Coin).</summary>
	public static void LoadTimeX2Coin()
	{
		long saved;
		// If the key is missing the default "0" is parsed, and a failed parse also leaves saved at
		// 0. Either way it counts as tick 0, the year 1, so the elapsed time is huge and the x2
		// time drops to 0.
		long.TryParse(PlayerPrefs.GetString("TimeSaveX2Coin", "0"), out saved);
		currentTimeX2Coin = (float)Profile.TimeX2Coin;
		// For example, 120 s saved at quit and 50 s since then leave 70 s, and isX2Coin becomes
		// true.
		CountTimeX2Coin((float)(DateTime.Now - new DateTime(saved)).TotalSeconds);
	}

	/// <summary>Counts the x2-gold time down while the game runs; it ends at 0.</summary>
	public static void CountTimeX2Coin(float seconds)
	{
		// Clamped at 0 so the time never goes negative. For example, 0.01 s left with a 0.02 s
		// step gives 0, and isX2Coin turns false.
		currentTimeX2Coin = Mathf.Max(0f, currentTimeX2Coin - seconds);
		// Recomputed on every call, so the flag follows the time left and needs no separate reset.
		isX2Coin = currentTimeX2Coin > 0;
	}

	/// <summary>This device's id, made once and kept.</summary>
	public static string GetAndroidID()
	{
		if (!PlayerPrefs.HasKey("AndroidID"))
		{
			// A random GUID without hyphens is made the first time and stored. It is not read from
			// the operating system, so clearing PlayerPrefs gives a new id.
			PlayerPrefs.SetString("AndroidID", Guid.NewGuid().ToString("N"));
		}
		return PlayerPrefs.GetString("AndroidID");
	}
}
