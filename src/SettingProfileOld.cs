/*
 * Declares a profile of named settings, each built from a name string and a default value and
 * exposed as a property. The constructor creates all entries up front: scalar values such as
 * volumes, currencies and item counts; the social entries, whose names come from ParaSocial keys;
 * and arrays of per-level and per-plane entries, whose names add a 1-based suffix. All properties
 * have public setters, so callers can replace an entry after construction.
 */
using UnityEngine;

public class SettingProfileOld {
	public SettingProfileOld()
	{
		TimeX2Coin = new FloatProfileDataOld ("timeX2Coin", 0f);
		soundVolume = new FloatProfileDataOld("sound_volume", 1f);
		musicVolume = new FloatProfileDataOld("music_volume", 0.5f);
		buttonTransparency = new FloatProfileDataOld("button_transparency", 1f);
		isDynamicJoystick = new BoolProfileDataOld("dynamic_joystick", false);

		// These names are the ParaSocial constants, so renaming one there changes which saved
		// value this entry refers to.
		highScoreEncryptionSocial = new IntProfileDataOld(ParaSocial.TAG_HIGH_SCORE, 0);
		isRemoveAdsEncryptionSocical = new IntProfileDataOld(ParaSocial.IS_REMOVE_ADS, 0);

		timeCountNowEncryptionSocial = new FloatProfileDataOld(ParaSocial.TIME_COUNT_NOW, 0);
		giftNumberOfTimeEnCryptionSocial = new IntProfileDataOld(ParaSocial.GIFT_NUMBER_OF_TIME, 0);
		sendGiftEncryptionSocial = new IntProfileDataOld(ParaSocial.SEND_GIFT, 0);
		// Defaults to 1, which matches ParaSocial.processCountTime starting as true.
		processCountTimeEncrytionSocial = new IntProfileDataOld(ParaSocial.PROCESS_COUNT_TIME, 1);

		highScoreEncryption = new IntProfileDataOld[60];
		for (int i=0; i<60; i++) {
			// The suffix is i + 1, so index 0 is named HighScoreLV1 and index 59 is named
			// HighScoreLV60.
			highScoreEncryption[i] = new IntProfileDataOld("HighScoreLV" + (i + 1), 0);
		}
		totalHighScoreEncryption = new IntProfileDataOld("TotalHighScore", 0);

		achievementEncryption = new IntProfileDataOld[15];
		for (int i=0; i<15; i++) {
			achievementEncryption [i] = new IntProfileDataOld ("achievement" + (i + 1), 0);
		}

		starLevelEncryption = new IntProfileDataOld[60];
		for (int i=0; i<60; i++) {
			starLevelEncryption[i] = new IntProfileDataOld("LevelStar" + (i + 1), 0);
		}

		// The array has 60 slots, but only indices 0 to 11 are filled; reading index 12 or above
		// gives null.
		lockPlaneEncryption = new IntProfileDataOld[60];
		// The first plane starts at 1, and planes 2 to 12 start at 0.
		lockPlaneEncryption [0] = new IntProfileDataOld ("lockPlane" + 1, 1);
		for (int i=1; i<12; i++) {
			lockPlaneEncryption[i] = new IntProfileDataOld("lockPlane" + (i + 1), 0);
		}

		energyEncryption = new IntProfileDataOld("TotalEnergy", 50);
		goldEncryption = new IntProfileDataOld("TotalCoin", 0);
		crystalEncryption = new IntProfileDataOld("TotalCrystal", 0);

		// Rockets, shields and supports each start with a stock of 3, while their level entries
		// below start at 1.
		rocketEncryption = new IntProfileDataOld("TotalRocket", 3);
		shieldEncryption = new IntProfileDataOld("TotalShield", 3);
		supportEncryption = new IntProfileDataOld("TotalSupport", 3);

		// The spin count starts at −1, unlike the other counters, which start at 0.
		countSpinWheel = new IntProfileDataOld ("CountSpin", -1);
		likedFacebook = new IntProfileDataOld("LikedFacebook", 0);
		followedTwitter = new IntProfileDataOld("FollowedTwitter", 0);

		levelCompletedEncryption = new IntProfileDataOld("LevelComplete", 0);

		// Twelve entries, one for each filled lockPlane slot, and each starts at level 1.
		levelPlaneEncryption = new IntProfileDataOld[12];
		for (int i=0; i<12; i++) {
			levelPlaneEncryption[i] = new IntProfileDataOld("levelPlane" + (i + 1), 1);
		}

		levelMissile = new IntProfileDataOld("LevelMissile", 1);
		levelSupport = new IntProfileDataOld("LevelSupport", 1);
		levelShield = new IntProfileDataOld("LevelShield", 1);


		// These counters and the flags below all start at 0.
		watchEnergy = new IntProfileDataOld("WatchEnergy", 0);
		watchGold = new IntProfileDataOld("WatchGold", 0);
		watchCrystal = new IntProfileDataOld("WatchCrystal", 0);

		pushTime = new IntProfileDataOld("PushNotificationTime", 0);

		showEnoughItem = new IntProfileDataOld("ShowEnoughItem", 0);

		vipGalaxy = new IntProfileDataOld("VipGalaxy", 0);

		BuyComboDW = new IntProfileDataOld("BuyComboDW", 0);
		BuyComboSharp = new IntProfileDataOld("BuyComboSharp", 0);
		BuyComboAll = new IntProfileDataOld("BuyComboAll", 0);

		IsPurchaseRestored = new IntProfileDataOld("IsPurchaseRestored", 0);
	}

	/// <summary>
	/// The constructor assigns every property, so none is null right after construction, although
	/// lockPlaneEncryption entries from index 12 up are.
	/// </summary>
	public FloatProfileDataOld TimeX2Coin { get; set; }
	public FloatProfileDataOld soundVolume { get; set; }
	public FloatProfileDataOld musicVolume { get; set; }
	public FloatProfileDataOld buttonTransparency { get; set; }
	public BoolProfileDataOld isDynamicJoystick { get; set; }

	public IntProfileDataOld highScoreEncryptionSocial { get; set; }
	public IntProfileDataOld isRemoveAdsEncryptionSocical { get; set; }

	public FloatProfileDataOld timeCountNowEncryptionSocial { get; set; }
	public IntProfileDataOld giftNumberOfTimeEnCryptionSocial { get; set; }
	public IntProfileDataOld sendGiftEncryptionSocial { get; set; }
	public IntProfileDataOld processCountTimeEncrytionSocial { get; set; }

	public IntProfileDataOld[] highScoreEncryption { get; set; }
	public IntProfileDataOld totalHighScoreEncryption { get; set; }

	public IntProfileDataOld[] achievementEncryption { get; set; }
	public IntProfileDataOld[] starLevelEncryption { get; set; }
	public IntProfileDataOld[] lockPlaneEncryption { get; set; }

	public IntProfileDataOld energyEncryption { get; set; }
	public IntProfileDataOld goldEncryption { get; set; }
	public IntProfileDataOld crystalEncryption { get; set; }

	public IntProfileDataOld rocketEncryption { get; set; }
	public IntProfileDataOld shieldEncryption { get; set; }
	public IntProfileDataOld supportEncryption { get; set; }


	public IntProfileDataOld levelCompletedEncryption { get; set; }
	public IntProfileDataOld[] levelPlaneEncryption { get; set; }
	public IntProfileDataOld levelMissile { get; set; }
	public IntProfileDataOld levelSupport { get; set; }
	public IntProfileDataOld levelShield { get; set; }

	public IntProfileDataOld countSpinWheel { get; set; }
	public IntProfileDataOld likedFacebook { get; set; }
	public IntProfileDataOld followedTwitter { get; set; }


	public IntProfileDataOld watchEnergy { get; set; }
	public IntProfileDataOld watchGold { get; set; }
	public IntProfileDataOld watchCrystal { get; set; }

	public IntProfileDataOld pushTime { get; set; }

	public IntProfileDataOld showEnoughItem { get; set; }

	public IntProfileDataOld vipGalaxy { get; set; }

	public IntProfileDataOld BuyComboDW { get; set; }
	public IntProfileDataOld BuyComboSharp { get; set; }
	public IntProfileDataOld BuyComboAll { get; set; }

	public IntProfileDataOld IsPurchaseRestored { get; set; }
}
