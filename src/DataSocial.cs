/*
 * Keeps the social values held in ParaSocial statics in step with saved storage. One instance
 * survives scene loads. Start copies timers, gift count, high score and flags from
 * ProfileManager.settingProfile, and rank, player name, id and show counter from PlayerPrefs, into
 * ParaSocial. SaveDataSocial writes the same fields back on destroy, pause and quit. Between those
 * points other code changes ParaSocial directly, and the setters here update both places at once.
 * The class also holds the plane and rank sprites that leaderboard rows look up.
 */
using UnityEngine;
using UnityEngine.UI;

public class DataSocial : MonoBehaviour {
	public static DataSocial instance;

	SettingProfile _settingProfile;

	public string key_encryption;
	public string passWord_encryption;

	public int maxItem = 10;

	public Texture2D avatarPlayer;

	public Sprite[] imagePlane;

	public Sprite[] imgRank;

	public bool isTestLevel;

	void Awake ()
	{
		// A second copy, for example from reloading the scene that holds this object, is destroyed
		// at once so that instance keeps pointing to the first copy and its inspector sprites.
		if (instance) {
			DestroyImmediate (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	// Use this for initialization
	void Start () {
		// Needs ProfileManager.settingProfile to exist already.
		ParaSocial.timeCountNowSpin = (float)ProfileManager.settingProfile.timeCountNowSpinEncryptionSocial;
		ParaSocial.timeCountNow = (float)ProfileManager.settingProfile.timeCountNowEncryptionSocial;
		ParaSocial.giftNumberOfTime = (int)ProfileManager.settingProfile.giftNumberOfTimeEnCryptionSocial;
		// Flags are stored as integers, and any value above zero reads as true: 1 and 5 both give
		// true, while 0 or a negative value gives false.
		ParaSocial.sendGift = (int)ProfileManager.settingProfile.sendGiftEncryptionSocial > 0 ? true: false;
		ParaSocial.processCountTime = (int)ProfileManager.settingProfile.processCountTimeEncrytionSocial > 0 ? true : false;

		ParaSocial.highScore = (int)ProfileManager.settingProfile.highScoreEncryptionSocial;
		// PlayerPrefs.GetInt returns 0 for a key that was never saved, so a first run starts at
		// rank 0.
		ParaSocial.rankCurrPlayer = PlayerPrefs.GetInt(ParaSocial.TAG_RANK_CURR_PLAYER);

		ParaSocial.isRemoveAds = (int)ProfileManager.settingProfile.isRemoveAdsEncryptionSocical > 0 ? true : false;
		// A stored name of two characters or fewer is ignored, and the default in
		// ParaSocial.name_player is kept.
		if (PlayerPrefs.GetString(ParaSocial.TAG_NAME_PLAYER).Length > 2){
			ParaSocial.name_player = PlayerPrefs.GetString(ParaSocial.TAG_NAME_PLAYER);
		}
		ParaSocial.id_fb = PlayerPrefs.GetString(ParaSocial.TAG_ID_FB);

		ParaSocial.numberCountShowInter = PlayerPrefs.GetInt(ParaSocial.TAG_COUNT_SHOW_INTER);
	}

	/// <summary>
	/// There is no bounds check here: leaderboard rows pass the last two digits of a score as id,
	/// so an id at or beyond imagePlane.Length throws.
	/// </summary>
	public Sprite getImgPlane(int id)
	{
		return imagePlane [id];
	}

	public void SetScoreSocial(int scoreSocial){
		ParaSocial.highScore = scoreSocial;
		ProfileManager.settingProfile.highScoreEncryptionSocial.Set (scoreSocial);

	}

	/// <summary>
	/// Reads the profile value rather than ParaSocial.isRemoveAds, so it reflects the last Set or
	/// save.
	/// </summary>
	public int GetIsRemoveAds(){
		return (int)ProfileManager.settingProfile.isRemoveAdsEncryptionSocical;
	}

	public void SetIsRemoveAds(int IntRemove){
		ProfileManager.settingProfile.isRemoveAdsEncryptionSocical.Set (IntRemove);
		ParaSocial.isRemoveAds = IntRemove > 0;
	}

	//save data
	void OnDestroy (){
		SaveDataSocial ();
	}
	void OnApplicationPause(bool isPause){
		if (isPause) {
			SaveDataSocial ();
		}
	}

	void OnApplicationQuit (){
		SaveDataSocial ();
	}

	/// <summary>
	/// Booleans are written back as 1 or 0, the reverse of the above-zero test in Start, so a load
	/// after a save restores the same flags.
	/// </summary>
	public void SaveDataSocial (){
		ProfileManager.settingProfile.timeCountNowEncryptionSocial.Set (ParaSocial.timeCountNow);
		ProfileManager.settingProfile.timeCountNowSpinEncryptionSocial.Set (ParaSocial.timeCountNowSpin);
		ProfileManager.settingProfile.giftNumberOfTimeEnCryptionSocial.Set (ParaSocial.giftNumberOfTime);

		ProfileManager.settingProfile.highScoreEncryptionSocial.Set(ParaSocial.highScore);

		if (ParaSocial.sendGift) {
			ProfileManager.settingProfile.sendGiftEncryptionSocial.Set (1);
		} else {
			ProfileManager.settingProfile.sendGiftEncryptionSocial.Set (0);
		}
		if (ParaSocial.processCountTime) {
			ProfileManager.settingProfile.processCountTimeEncrytionSocial.Set (1);
		} else {
			ProfileManager.settingProfile.processCountTimeEncrytionSocial.Set (0);
		}
		if (ParaSocial.isRemoveAds) {
			ProfileManager.settingProfile.isRemoveAdsEncryptionSocical.Set (1);
		} else {
			ProfileManager.settingProfile.isRemoveAdsEncryptionSocical.Set (0);
		}

		PlayerPrefs.SetInt (ParaSocial.TAG_RANK_CURR_PLAYER, ParaSocial.rankCurrPlayer);
		PlayerPrefs.SetString (ParaSocial.TAG_NAME_PLAYER, ParaSocial.name_player);
		PlayerPrefs.SetString (ParaSocial.TAG_ID_FB, ParaSocial.id_fb);
		PlayerPrefs.SetInt (ParaSocial.TAG_COUNT_SHOW_INTER, ParaSocial.numberCountShowInter);
	}
}
