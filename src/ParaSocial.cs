/// <summary>
/// Holds the social layer's shared static state and constants. These include key strings for
/// PlayerPrefs and the profile, display strings, the two URL pieces that ItemLeaderboardFb joins
/// around a user id, the leaderboard row cap MAXI_ITEM, and mutable runtime values: high score,
/// ranks, gift and spin timers, flags and numberCountShowInter. DataSocial loads many of these at
/// start and writes them back on pause, quit and destroy, and the leaderboard classes read and
/// change the rank fields. Every member is public static and none is readonly, so any code can
/// reassign even a key name, which changes where saved values are read from.
/// </summary>
public class ParaSocial {
	public static string TAG_HIGH_SCORE = "highScore";
	public static string TAG_RANK_CURR_PLAYER = "rankCurrPlayer";

	public static string LINK_ANDROID = " Download Android: https://play.google.com/store/apps/details?id=YOUR_ANDROID_APP_ID";
	public static string LINK_IOS = " Download IOS: https://itunes.apple.com/us/app/idYOUR_IOS_APP_ID";

	public static string URLIMAGE = "http://i.imgur.com/l1Os6yJ.png";
	public static string LINK_CAPTION = "FANTASTIC GAME";
	public static string LINK_DESCRIPTION = "Captain Galaxy is now on Google Play";

	public static int MAXI_ITEM = 10;

	public static string id_fb = string.Empty;
	public static string IS_REMOVE_ADS = "isRemoveAds";
	public static string TAG_NAME_PLAYER = "namePlayer";
	public static string name_player = "Galaxy Shooter";

	public static string URL1FB = "https://graph.facebook.com/";
	public static string URL2FB = "/picture?type=large";
	public static string URL_SAVE_IMG = "/AvatarMe";

	public static string TAG_ID_FB = "idfacebook";

	public static string TAG_COUNT_SHOW_INTER = "countInter";

	public static int highScore = 10101;
	public static int rankCurrPlayer = 0;
	public static int rankNow = 99;
	public static int rankTmp = 0;
	public static bool checkLeaderBoardSpecial = false;

	public static string TIME_COUNT_NOW = "timeCountNow";
	public static string GIFT_NUMBER_OF_TIME = "giftNumberOfTime";
	public static string SEND_GIFT = "sendGift";
	public static string PROCESS_COUNT_TIME = "processCountTime";

	public static int[] TIME_GIFT = new int[]{1200, 1800, 1800, 1200, 3000, 3000};
	public static int TIME_SPIN = 6000;
	public static int[] TIME_UPGRADE = new int[]{0, 0, 180, 300, 300, 420, 420, 600};
	public static int[] COST_CRYSTAL_SKIP = new int[]{0, 0, 3, 5, 5, 8, 8, 10};

	public static int NUMBER_GIFT = 5;

	public static float timeCountNow = 0;
	public static int giftNumberOfTime = 0;

	//spin wheel
	public static float timeCountNowSpin = 0;
	//upgrade plane
	public static float timeCountUpgrade = 0;

	public static bool sendGift = false;
	public static bool hasReceiveGift = false;
	public static bool processCountTime = true;
	//spin wheel
	public static bool processCountTimeSpin = true;

	public static bool sendGiftSpin = false;
	public static bool hasReceiveGiftSpin = false;

	public static bool isRemoveAds = false;

	public static int numberCountShowInter = 0;

	public static int timeNotification = 60 * 60 * 5; 
}
