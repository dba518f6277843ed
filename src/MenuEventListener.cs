/*
 * Runs the main menu scene. Awake wires the menu buttons, fills the shared Constants values from
 * saved progress and caches the ship animators. Start then registers the save-data and more-games
 * callbacks, may show the new-plane promotion, starts the timed card gift and runs the tutorial
 * checks. The selected plane is held in Constants.currentPlane, counted from 1, and CheckActive is
 * the central refresh: it runs CheckLockPlane, CheckSpaceShip and CheckItemContent so the lock
 * overlay, animated ship and card counter all match that plane. Escape and the back button both go
 * through Back2Click, which opens the quit prompt when nothing is showing and otherwise handles
 * the first open panel it finds in a fixed order. Unlock and purchase handlers change saved values
 * and then call CheckActive or CheckLockPlane again, and cloud-save results pass through ReadData
 * and SetData before the screen is redrawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using System;
using Facebook.Unity;
using Spine.Unity;
using System.Text;
using System.IO;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using Newtonsoft.Json;
using ALLATRO;
using com.miralio.sdkminigame;
using UnityEngine.SceneManagement;


public class MenuEventListener : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake. The plane carousel reaches the menu through it and calls CheckActive
    /// whenever the snapped page changes.
    /// </summary>
    public static MenuEventListener instance;
    public Button fight;
    public Button buyPlane;
    public Button back;

    public Button coinBtn;
    public Button crystalBtn;
    public Button energyBtn;
    public Button btnSetting;
    public Button btnMoreGame;
    public Button onlineGift;
    public Button vipBtn;
    public Button RankingButton;
    public Button achivementButton;
    public Button ShareButton;
    public Button upgrade;
    public Button trialplay;
    public Button itemShop;
    public Button btnLevelOffer;
    public Button btnMarket;

    public Button restorePurchase;
    public Button hackGold;
    public Button hackLevel;
    public Button spinWheel;
    /// <summary>
    /// Container for the crystal unlock option. CheckLockPlane shows it for locked planes and hides
    /// it for plane 11.
    /// </summary>
    public GameObject unlockgems;
    /// <summary>
    /// The crystal unlock button. Its first child Text shows that plane's cost_gems value, and a
    /// click runs BuyPlanegemsClick.
    /// </summary>
    public Button unlockgems_f;
    /// <summary>
    /// The ship arrays below are read at indices 0 to 11 in Awake, so each needs at least twelve
    /// entries.
    /// </summary>
    public GameObject[] mainUpdate;
    public ShowPlaneAnim[] mainObject;
    public GameObject[] mainSpaceShip;
    public GameObject[] spSpaceShip1;
    public GameObject[] spSpaceShip2;
    /// <summary>
    /// ShowSpinWheel starts timer[0] through timer[29], one per scheduled daily reminder, so all 30
    /// slots must be filled.
    /// </summary>
    public NTimer[] timer = new NTimer[30];
  public Text txtCoin;
 	public Text txtCrystal;
 	public Text txtEnergy;
 	public Text txtCounter;
 	/// <summary>
 	/// UnlockClick compares the unlock button's current sprite with btnEnable to decide whether the
 	/// unlock is allowed.
 	/// </summary>
 	public Sprite btnEnable;
 	public Sprite btnDisable;
 	public GameObject upgradeExplosion;
 	public Text timeCountVip;
 	public GameObject NamePlane;
 	public Text txtCardRequire;
 	public Text txtTier;
 	public Image imgCard;
 	/// <summary>
 	/// Rank badges, indexed by the plane's rank level. CheckItemContent turns on the one for the
 	/// current rank after DisableListRank has cleared the rest.
 	/// </summary>
 	public List<GameObject> listRank;
 	/// <summary>
 	/// Card images, indexed by plane number minus 1.
 	/// </summary>
 	public List<Sprite> listSpriteCard;
 	public GameObject panelUpgradeRank;
 	public GameObject cardRequire;
 	private Text txtNamePlane;

 	public GameObject showCanvas, itemCanvas, archiementPanel, slideCanvas,  fx, LastCanvas, LastUpgradeCanvas,posMainSelected, canvasTop, spinWheelObject, panelInfo, canvasInfo, panelSetting, panelSkipTime;
 	public Button btnInfo;
    public DailyMission dailyMissionPanel;
    public GameObject dailyOfferPanel, dailyRewardPanel, boxPanel,marketPanel;
 	private Animator animTextName;
 	private int count;
 	/// <summary>
 	/// True while the gold or crystal list is slid in. Back2Click uses it to retract those lists.
 	/// </summary>
 	public bool isShowPopupItem;
 	private AudioSource audioSource;

 	public GameObject lockPlane;
 	public GameObject buyBtn;
 	public Text costPlane;
 	/// <summary>
 	/// Set by ItemClick so that Back2Click knows the item shop canvas is open and can restore the
 	/// screen it came from.
 	/// </summary>
 	public bool isShopClick;
 	public GameObject popupUnlockPlane;
 	public Text txtContentUnlock, txtDetailUnlock;
 	public Button btnUnlock;
 	/// <summary>
 	/// Image of btnUnlock, cached in Awake for the sprite check in UnlockClick.
 	/// </summary>
 	Image imgUnlock;
 	public Button btnClockUnlock;
 	public GameObject popupNotiLock;
 	public Text txtNotiLock;
 	public GameObject popupBuyPlane;
 	public GameObject popupNotEnoughBuy;
 	public GameObject popupSuccess10;
 	public Text txtPopupNotBuy;


 	//Notification
 	public GameObject groupWaitUpgrade;
 	int countNotification;
 	public Text indexNotification;

 	/// <summary>
 	/// True while the upgrade screen is open. Back2Click uses it to return from the shop to the
 	/// upgrade screen rather than to the main menu.
 	/// </summary>
 	bool isUpgradeOpen;

 	System.Globalization.CultureInfo cultures;
 	public Image imgUpgrade;
 	public GameObject rewardPanelDaily;
 	public GameObject quitPanel;
 	public Button yesQuit, noQuit;

 	//Online
 	public GameObject panelOnlineGift;
 	public Text txtTimeGift, txtTimeSpin, txtIndexSpin;
 	public GameObject iconTimeSpin;
 	public GameObject panelQuestDaily;
 	public GameObject panelInviteRandom;
 	public GameObject popupRecommend;
 	public GameObject popupConfirmSpin;

 	public Text txtContentInvite, txtContentVideo;
 	public GameObject iconEnergy;
 	public GameObject panelTurn;
 	public GameObject luckyWheel;
	public Text txtTurn;
 	/// <summary>
 	/// isShowSpin is true while the spin wheel is shown. It blocks the gold, crystal and recommend
 	/// popups and keeps Back2Click from offering the quit prompt.
 	/// </summary>
 	public bool isWatchVideo, isShowSpin;
 	/// <summary>
 	/// One SkeletonAnimator per plane for each of the three ship displays, filled in Awake so
 	/// CheckSpaceShip can switch them without GetComponent calls.
 	/// </summary>
 	SkeletonAnimator[] skeletonMain, skeletonSP1, skeletonSP2;
 	StringBuilder strBuilder;

 	/// <summary>
 	/// Set by FightClick once a scene change starts, so Update stops routing Escape to Back2Click.
 	/// </summary>
 	bool isBackClick;
 	public GameObject panelUpgradeItem, popupGetPlane, popupLoadSaved, popUpConflict;
 	public Button btnLoadSaved, btnCancelLoad;
 	/// <summary>
 	/// Checked by several handlers: settings, daily offer, leaderboards, screenshot and closing the
 	/// spin wheel all do nothing while it is true. Awake resets it to false.
 	/// </summary>
 	public bool isClick ;

 	public ScrollSnapRect planeScroller;
 	public GameObject bgShop;
 	public GameObject listGold;
 	public GameObject listCrystal;
 	private Animator animListGold;
 	private Animator animListCrystal;
 	public GameObject popupNotEnough;
 	public Button btnCloseGold;
 	public Button btnCloseCrytal;
 	public Text txtPriceEnergy;
 	public Sprite enableBtnEnegry;
 	public Sprite disableBtnEnegry;
 	public Image btnEnegry;
 	public GameObject panelKyNiem;
 	private int countKyNiem;
 	public GameObject tabMissile;
 	public GameObject btnUpgradeItem;
 	public GameObject btnCloseInfo;
 	public GameObject btnUpgradeGold;
 	public GameObject btnBox;
 	public GameObject btnOpenBoxFree;
 	public GameObject btnOpenBoxFree2;
 	public GameObject btnAcceptBox;
 	public GameObject btnCloseBox;
 	public GameObject cardRewardBox;
 	public Button btnGiftCode;
 	public GameObject panelGiftCode;
 	public Button btOnline;
 	public Button btOnline_f;

 	void OnApplicationFocus(bool isFocus)
 	{
 	}

 	/// <summary>
 	/// Counts taps and opens panelKyNiem on the fifth one, then restarts the count; for example
 	/// taps 1 to 4 do nothing, tap 5 opens the panel and tap 10 opens it again.
 	/// </summary>
 	public void ClickKyNiem(){
 		countKyNiem++;
 		if(countKyNiem>=5){
 			panelKyNiem.SetActive(true);
 			countKyNiem = 0;
 		}
 	}

 	public void CloseKyNiem(){
 		panelKyNiem.SetActive(false);
 	}
 	/// <summary>
 	/// Clears the scene-gift flag that OnEnable set, so SocialController no longer treats this
 	/// scene as active.
 	/// </summary>
 	void OnDestroy ()
 	{
 		SocialController.instance.checkActiveSceneGift = false;
 	}

 	/// <summary>
 	/// id is the 1-based plane number, while Constants.GetLockPlane takes a 0-based index where 0
 	/// means locked. Plane 1 is always shown as playable whatever its stored lock value. A locked
 	/// plane gets the unlock controls, loses the fight and online buttons, and its upgrade image is
 	/// dimmed to 40% alpha.
 	/// </summary>
 	public void CheckLockPlane (int id)
 	{
 		// Hidden first; each branch below decides again whether to show it.
 		lockPlane.SetActive (false);
 		if (id >= 2) {
 			if (Constants.GetLockPlane (id-1) == 0) {
 				// An "iap" plane is bought with real money, so only plane 11 gets the free-trial
 				// label and no card counter.
 				if (LoadJsonUpgrade.instance.detail [id-1] == "iap") {
 					if (id == 11) {
 						costPlane.text = "Try Free";
 						cardRequire.SetActive (false);
 						// The restore-purchase button for this plane only appears on iPhone
 						// builds.
 						btnRestorePlane.SetActive (Application.platform == RuntimePlatform.IPhonePlayer);
 					}
 				} else {
 					costPlane.text = "UNLOCK";
 				}

                // The gem price comes from the same 0-based index as the lock flag.
                unlockgems_f.transform.GetChild (0).GetComponent<Text> ().text = LoadJsonUpgrade.instance.cost_gems [id-1].ToString ();
                lockPlane.SetActive (true);
                buyPlane.gameObject.SetActive (true);
                buyBtn.SetActive (true);
                unlockgems.SetActive (true);
                unlockgems_f.gameObject.SetActive (true);
                fight.gameObject.SetActive (false);
                btOnline.gameObject.SetActive (false);
                btOnline_f.gameObject.SetActive (false);

                imgUpgrade.color = colorUpgrade04;
                // Card-unlockable planes show the card counter and put the buy button at x 105,
                // next to the gem button. Plane 11 hides the gem option and centres its buy button
                // at x 0.
                if (id != 11) {
                    cardRequire.SetActive (true);
                    buyPlane.transform.localPosition =  new Vector3(105f,-209,0);
                    buyBtn.transform.localPosition = new Vector3 (105f, -209, 0);
                } else {
                    unlockgems.SetActive (false);
                    unlockgems_f.gameObject.SetActive (false);
                    buyPlane.transform.localPosition = new Vector3 (0, -209, 0);
                    buyBtn.transform.localPosition = new Vector3 (0, -209, 0);
                }
 				
 			} else {
                // Unlocked plane: the card counter comes back because CheckLockPlane may have
                // hidden it for plane 11 earlier, and full opacity is restored.
                if(!cardRequire.activeInHierarchy){
                    cardRequire.SetActive(true);
                }
 				lockPlane.SetActive (false);
 				buyPlane.gameObject.SetActive (false);
 				buyBtn.SetActive (false);
 				unlockgems.SetActive (false);
 				unlockgems_f.gameObject.SetActive (false);
 				fight.gameObject.SetActive (true);
 				btOnline_f.gameObject.SetActive (true);
 				btOnline.gameObject.SetActive (true);
 				imgUpgrade.color = colorUpgrade1;
 			}

 		} else if(id < 2) {
 			if(!cardRequire.activeInHierarchy){
 				cardRequire.SetActive(true);
 			}
 			lockPlane.SetActive (false);
 			buyPlane.gameObject.SetActive (false);
 			buyBtn.SetActive (false);
 			unlockgems.SetActive (false);
 			unlockgems_f.gameObject.SetActive (false);
 			fight.gameObject.SetActive (true);
 			btOnline.gameObject.SetActive (true);
 			btOnline_f.gameObject.SetActive (true);
 			imgUpgrade.color = colorUpgrade1;
 		}

 	}

 	#region ServiceOnline


 	/// <summary>
 	/// Marks this scene as able to receive gifts and shows both shop lists. Audio is unpaused only
 	/// if the sound preference is on, and a missing preference counts as on here.
 	/// </summary>
 	void OnEnable ()
 	{
 		if (SocialController.instance != null) {
 			SocialController.instance.checkActiveSceneGift = true;
 		}
 		listGold.SetActive (true);
 		listCrystal.SetActive (true);
 		if (AudioListener.pause && PlayerPrefs.GetInt ("sound", 1) == 1) {
 			AudioListener.pause = false;
 		}
 	}

 	void OnDisable ()
 	{
 		if (SocialController.instance != null)
 			SocialController.instance.checkActiveSceneGift = false;
 		// Hides the home-screen banner whenever the menu is disabled, including on scene change.
 		ALLATRO.Sdk.Services.Ads.AdManager.Instance.HideBanner (AdBanner.HOME);
 	}
 	/// <summary>
 	/// Two seconds after Start, grants free cards once per time window in local time: 10 cards from
 	/// 7:00 to 10:59, and 15 cards from 17:00 to 19:59. A saved flag per window stops repeat
 	/// grants.
 	/// </summary>
 	IEnumerator WaitReceiveEnergy ()
 	{
 		yield return new WaitForSeconds (2f);
 		if (DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 11) {
 			// The candidate planes are the first 12 entries of the drop table with a nonzero
 			// value, taken from the stage of the last completed level. For example, levelCompleted
 			// 5 reads stageList[4]; at levelCompleted 0 or 1 it falls back to stageList[1].
 			if (Constants.GetReceiveCard1 () == 0) {
 				List<int> listPlaneDrop = new List<int> ();
                if(Constants.GetLevelCompleted() > 1 ){
     				for (int j = 0; j < 12; j++) {
     					if (LoadJson.instance.dropCard.stageList [Constants.GetLevelCompleted () - 1].dropCard [j] != 0) {
     						listPlaneDrop.Add (j);
     					}
     				}
                }
                else{
                    for (int j = 0; j < 12; j++) {
                        if (LoadJson.instance.dropCard.stageList [1].dropCard [j] != 0) {
                            listPlaneDrop.Add (j);
                        }
                    }
                }
				

                // Random.Range with integers excludes the upper bound, so any candidate 0 to
                // Count-1 can be picked. The list needs at least one entry for this index to
                // exist.
                int index = listPlaneDrop [UnityEngine.Random.Range (0, listPlaneDrop.Count)];
                // Adds to what the player already holds: 3 cards become 13.
                int amountCard = Constants.GetCardCollectPlane (index) + 10;
                Constants.SetCardCollectPlane (index, amountCard);
 				DialogSocial.instance.ShowDialog ("[7h-10h] Receiced 10 " + LoadJsonUpgrade.instance.namePlane [index] + " cards successful!");
 				// Refreshes the card counter in case the granted plane is the one on screen.
 				CheckItemContent ();
 				// Set only after the grant, so a later visit in the same window finds 1 and skips.
 				Constants.SetReceiveCard1 (1);
 			}
 		} else if (DateTime.Now.Hour >= 17 && DateTime.Now.Hour < 20) {
 			// Same selection as the morning window, with 15 cards instead of 10.
 			if (Constants.GetReceiveCard2 () == 0) {
 				List<int> listPlaneDrop = new List<int> ();
                if(Constants.GetLevelCompleted() >1){
     				for (int j = 0; j < 12; j++) {
     					if (LoadJson.instance.dropCard.stageList [Constants.GetLevelCompleted () - 1].dropCard [j] != 0) {
     						listPlaneDrop.Add (j);
     					}
     				}
                }
                else{
                    for (int j = 0; j < 12; j++) {
                        if (LoadJson.instance.dropCard.stageList [1].dropCard [j] != 0) {
                            listPlaneDrop.Add (j);
                        }
                    }
                }
				
                int index = listPlaneDrop [UnityEngine.Random.Range (0, listPlaneDrop.Count)];
                int amountCard = Constants.GetCardCollectPlane (index) + 15;
                Constants.SetCardCollectPlane (index, amountCard);
 				DialogSocial.instance.ShowDialog ("[17h-20h] Receiced 15 " + LoadJsonUpgrade.instance.namePlane [index] + " cards successful!");
 				CheckItemContent ();
 				Constants.SetReceiveCard2 (1);
 			}
 		}
 	}
 	#endregion
 	void Start ()
 	{
 		// A return to the menu starts a fresh lose streak.
 		Constants.loseCount = 0;

 		// The save service reports loads, saves and conflicts back through OnLoad, OnSave and
 		// OnDataConflict.
 		ALLATRO.Sdk.Services.Manager.SdkManager.Instance.PlayerDataManager.RegisterListener
(
	delegate(int statusCode, object data) { OnLoad(statusCode, data);} ,
	delegate(int statusCode) { OnSave(statusCode); },
	delegate(System.Object localData, System.Object remoteData) { OnDataConflict(localData, remoteData); }
);

 		// Only the panel open and close events and the ad reward are handled; the reward goes to
 		// OnAdReward as coins.
 		ALLATRO.Sdk.Services.Manager.SdkManager.Instance.MoreGamesManager.RegisterListener
(
	null,
	null,
	OnMoreGamePanelOpening,
	OnMoreGamePanelClosed,
	null,
	OnAdReward
);

 		LoadMoreGame ();

 		// CheckShowInterstitalAds is evaluated first, so the visit counter goes up on every Start.
 		// The promotion only shows on visits where that check returns false, at least 4 levels are
 		// done and the counter is a multiple of 3. For example, count 3 qualifies, while count 6
 		// returns true from the ad check and is skipped.
 		if (!CheckShowInterstitalAds () && Constants.GetLevelCompleted () >= 4 && Constants.goToMainMenuSceneTime % 3 == 0) {
 			//if have a new plane hidden
 			if (Constants.GetLockPlane (10) == 0 || Constants.GetLockPlane (11) == 0) {
 				newPlanePromotionPanel.SetActive (true);
 			}
 		}


 		StartCoroutine (WaitReceiveEnergy ());


 		// Keeps the higher of the local total score and the social best score. The local value is
 		// written back to itself when it wins.
 		if (Constants.GetTotalHighScore () > SocialController.instance.GetBestScoreReal ()) {
 			Constants.SetTotalHighScore (Constants.GetTotalHighScore ());
 		} else {
 			Constants.SetTotalHighScore (SocialController.instance.GetBestScoreReal ());
 		}


 		StartCoroutine (SocialController.instance.SendGiftStart ());


 		SDKManager.instance.LogScreenGoogleAnalytics("Go Main Menu");
 		count = 0;
 		audioSource = GetComponent<AudioSource> ();
 		isShowPopupItem = false;
 		CheckActive ();

 		// Another scene can ask for the upgrade screen to open directly. The flag is consumed here
 		// so the next visit opens the normal menu.
 		if (!Constants.isShowUpgrade) {
 			showCanvas.SetActive (true);
 			itemCanvas.SetActive (false);
 		} else {
 			SDKManager.instance.LogScreenGoogleAnalytics ("Go Upgrade");
 			LastUpgradeCanvas.SetActive (true);
 			itemCanvas.SetActive (false);
 			showCanvas.SetActive (false);
 			LastCanvas.SetActive (false);
 			UIUpgradeControl.instance.SetAnimationMain ();
 			IndexPlaneUpdate.instance.SetInfoIndex ();
 			itemShop.gameObject.SetActive (false);
 			isUpgradeOpen = true;
 			Constants.isShowUpgrade = false;
 		}

 		// The first-level tutorial only runs while at most one level is completed.
 		if (Constants.GetLevelCompleted () <= 1) {
 			TutorialController.instance.CheckTutorial ();
 		}

 		UITutorialController.instance.GetObjectTutorial ();

 		TutorialController.instance.CheckTutorialLevel3 ();
 		TutorialController.instance.CheckTutorialLevel4 ();
 		TutorialController.instance.CheckTutorialOpenBox ();
 		TutorialController.instance.CheckTutorialFirst ();
 	}

 	/// <summary>
 	/// Counts menu visits. The first visit never triggers. Visits where the count leaves remainder
 	/// 2 after dividing by 4 (2, 6, 10 and so on) draw 1 to 100 to choose the order of three
 	/// choices: 1 to 39 puts choice 1 first, 40 to 69 puts choice 2 first, and 70 to 100 puts
 	/// choice 3 first. The result is whatever TryToshowAds returns.
 	/// </summary>
 	bool CheckShowInterstitalAds ()
 	{
 		Constants.goToMainMenuSceneTime++;

 		if (Constants.goToMainMenuSceneTime <= 1)
 			return false;

 		if (Constants.goToMainMenuSceneTime % 4 == 2) {
 			int random = UnityEngine.Random.Range (1, 101);

 			if (random < 40) {

 				return TryToshowAds (1, 2, 3);
 			} else if (random < 70) {

 				return TryToshowAds (2, 1, 3);

 			} else {

 				return TryToshowAds (3, 1, 2);

 			}
 		}

 		return false;
 	}

 	bool TryToshowAds (int firstChoice, int secondChoice, int thirdChoice)
 	{
 		return true;
 	}


 	/// <summary>
 	/// Counts achievements 1 to 13 whose progress equals the requirement and whose "claim" plus
 	/// number preference is 1. A missing preference reads as 0 and is not counted. The badge shows
 	/// that count, or is hidden when it is zero.
 	/// </summary>
 	public void CheckNotifiAchievement ()
 	{
 		Constants.countNotifiAchievement = 0;
 		for (int i = 1; i <= 13; i++) {
 			if (Constants.GetAchievementProcess (i - 1) == LoadJsonAchievement.instance.archiement.archiement [i - 1].require 
				&& UnityEngine.PlayerPrefs.GetInt ("claim" + i) == 1) {
 				Constants.countNotifiAchievement++;
 			}
 		}


 		if (Constants.countNotifiAchievement >= 1) {
 			//Show Notification
 			indexNotification.gameObject.SetActive (true);
 			indexNotification.text = Constants.countNotifiAchievement.ToString ();
 		} else {
 			indexNotification.gameObject.SetActive (false);
 		}

 	}

 	void ShowSetting ()
 	{
 		if (!isClick){
 			panelSetting.SetActive (true);
 		}
 		
 	}

 	/// <summary>
 	/// Opens the SDK's more-games panel. Its open and close callbacks were registered in Start.
 	/// </summary>
 	public void ClickMoreGame ()
 	{
 		ALLATRO.Sdk.Services.Manager.SdkManager.Instance.MoreGamesManager.ShowMoreGames ();
 	}

 	void LoadMoreGame ()
 	{
 		// Preloads the more-games content at Start so it is ready for ClickMoreGame.
 		ALLATRO.Sdk.Services.Manager.SdkManager.Instance.MoreGamesManager.LoadMoreGames (0, 0,false);
 	}


 	/// <summary>
 	/// Blocked while the level offer panel is open, so the two panels never overlap.
 	/// </summary>
 	void ShowInfo ()
 	{

 		if (!SocialController.instance.uiLevelOffer.panelLeveOffer.activeInHierarchy) {
 			panelInfo.SetActive (true);
 			TutorialController.instance.CheckTutorialLevel3 ();
 		}
 	}

 	/// <summary>
 	/// Toggles the wheel: the first tap hides the main canvases and shows it, and a tap while it is
 	/// shown cancels the spin instead.
 	/// </summary>
 	void ShowSpinWheel ()
 	{	

 		if (!spinWheelObject.activeInHierarchy) {
            isShowSpin = true;
            luckyWheel.SetActive(true);
            itemShop.gameObject.SetActive(false);

            panelTurn.SetActive(true);

            showCanvas.SetActive(false);
            LastCanvas.SetActive(false);
            spinWheelObject.SetActive(true);
        }
 		else
 		{
 			SpinWheel.instance.SpinCancel ();
 		}

 		// Runs on every tap, whether it opened or cancelled. It schedules one reminder for each of
 		// the next 30 midnights. DateTime.Today.AddDays(i) minus Now is the time left until that
 		// midnight; at 22:30 for example, i = 1 gives 90 minutes. The same minutes start timer[i -
 		// 1].
 		for(int i =1;i<=30;i++)
 		{
 			var time =DateTime.Today.AddDays (i)-DateTime.Now ;
 			NNofi.ScheduleCustom ("Hi Commander!", "Get Your Daily FREE Items Now!", (int)time.TotalMinutes);
 			timer[i - 1].StartTimer((int)time.TotalMinutes);

 		}
 	}

 	void ClickMarket()
 	{
 		marketPanel.SetActive(true);
 	}

 	void ClickDailyOffer ()
 	{
 		if (!isClick) {
 			PopupOfferController.instance.ShowOffer ();
 		}
 	}
 	/// <summary>
 	/// Shows nothing when the user is not signed in; unlike the leaderboard it makes no sign-in
 	/// attempt.
 	/// </summary>
 	void ShowAchievement ()
 	{
 		if (Social.localUser.authenticated) 
 		{
 			Social.ShowAchievementsUI ();
 		}
 	}

 	/// <summary>
 	/// If the user is signed in, the leaderboard opens at once. Otherwise a single sign-in attempt
 	/// is made: the shared isAuthenticate flag is set before trying, so later taps do nothing while
 	/// the user stays signed out. A successful sign-in then opens the leaderboard.
 	/// </summary>
 	void ShowLeaderboards ()
 	{
 		if (!isClick) {
 			//If authenticated, show leaderboard
 			if (Social.localUser.authenticated) {
 				SDKManager.instance.LogScreenGoogleAnalytics ("View Leaderboard");
 				Social.ShowLeaderboardUI ();
 			} else //If authentication is failed, try to authentication 1 more time
 			if (!Singleton<PlayGameServiceManager>.Instance.isAuthenticate) {
 				Singleton<PlayGameServiceManager>.Instance.isAuthenticate = true;
 				Social.localUser.Authenticate ((bool isSuccess) =>
 					{
 						if (isSuccess) {
 							Debug.Log ("ShowLeaderboards ok authenticated = " + Social.localUser.id);
 							Debug.Log ("ShowLeaderboards ok authenticated = " + Social.localUser.userName);
 							Social.ShowLeaderboardUI ();
 						}
 					});
 			}
 		}


 	}

 	void HackGold ()
 	{
 	}

 	void HackLevelFull ()
 	{
 	}

 	/// <summary>
 	/// Central refresh for the selected plane, called after scrolling, unlocking and loading saves.
 	/// It updates the lock overlay, the stats index, the active ship animator and the card and rank
 	/// display.
 	/// </summary>
 	public void CheckActive ()
 	{

 		isWatchVideo = false;
 		
 		CheckLockPlane (Constants.currentPlane.Value);
 		IndexPlane.instance.SetInfoIndex ();
 		NamePlane.SetActive (false);

 		CheckSpaceShip (Constants.currentPlane);

 		CheckItemContent ();
 		
 		NamePlane.SetActive (true);
 	}

 	/// <summary>
 	/// index is the 1-based plane number. All twelve animators in each of the three sets are turned
 	/// off, then only the selected plane's three are turned on. Valid values are 1 to 12.
 	/// </summary>
 	void CheckSpaceShip (int index)
 	{
 		for (int i = 0; i < 12; i++) {
 			skeletonMain [i].enabled = false;
 			skeletonSP1 [i].enabled = false;
 			skeletonSP2 [i].enabled = false;
 		}
 		skeletonMain [index-1].enabled = true;
 		skeletonSP1 [index-1].enabled = true;
 		skeletonSP2 [index-1].enabled = true;
 	}

 	/// <summary>
 	/// Opens the item shop over the main menu and hides the top buttons. isShopClick lets
 	/// Back2Click restore the previous screen.
 	/// </summary>
 	public void ItemClick ()
 	{
 		SDKManager.instance.LogScreenGoogleAnalytics ("Go Shop");
 		isShopClick = true;
 		LastCanvas.SetActive (false);
 		showCanvas.SetActive (false);
 		LastUpgradeCanvas.SetActive (false);
 		itemCanvas.SetActive (true);
 		itemShop.gameObject.SetActive (false);
 		ToogleTopButton (false);
 		Constants.TypeTabTop = RewardedAdsType.ENERGY;
 	}

 	/// <summary>
 	/// Does nothing while the spin wheel is shown. For energy, the crystal price comes from how
 	/// many times energy was bought: 0 to 1 purchases cost 10, 2 to 5 cost 20, 6 to 9 cost 40, and
 	/// 10 or more cost 60. BuyEnergy and CheckStageImageButton use the same tiers, so all three
 	/// must change together.
 	/// </summary>
 	void ShowRecommend (RewardedAdsType type)
 	{
 		if(!isShowSpin){

 			switch (type) {
	 			case RewardedAdsType.GOLD:
	 				{
	 					Constants.TypeTabTop = type;
	 					txtContentInvite.text = "Receive 500 gold";
	 					txtContentVideo.text = "Receive gold";
	 					iconEnergy.SetActive (false);
	 				}
	 				break;
	 			case RewardedAdsType.CRYSTAL:
	 				{
	 					Constants.TypeTabTop = type;
	 					txtContentInvite.text = "Receive 5 crystals";
	 					txtContentVideo.text = "Receive crystals";
	 					iconEnergy.SetActive (false);
	 				}
	 				break;
	 			case RewardedAdsType.ENERGY:
	 				{
	 					Constants.TypeTabTop = type;
	 					int count = PlayerPrefs.GetInt ("NumberBuyEnergy");
	 					if (count < 2) {
	 						txtPriceEnergy.text = "10";
	 					} else if (count < 6) {
	 						txtPriceEnergy.text = "20";
	 					} else if (count < 10) {
	 						txtPriceEnergy.text = "40";
	 					} else {
	 						txtPriceEnergy.text = "60";
	 					}

	 				}
	 				break;
	 		}
	 		popupRecommend.SetActive (true);
 		}

 	}

 	public void ClickBox ()
 	{
 		if (TutorialController.instance.isTutorialBox) {
 			TutorialController.instance.CheckTutorialOpenBox ();
 		}
 		boxPanel.SetActive (true);
 	}

 	/// <summary>
 	/// Starts endless mode. The selected plane must be unlocked, with no exception for plane 1, and
 	/// 10 energy is spent; for example 25 becomes 15. The plane's stats come from its upgrade
 	/// level, the level is fixed at 10 with its quest file, and the game loads through the loading
 	/// scene.
 	/// </summary>
 	void trialClick ()
 	{
 		Constants.isplayonline.Value = 0;
 		SDKManager.instance.LogScreenGoogleAnalytics ("Endless_click");
 		if (Constants.GetLockPlane ((int)Constants.currentPlane - 1) == 1 ) {
 			if (!SocialController.instance.uiLevelOffer.panelLeveOffer.activeInHierarchy) {
 				// Energy is written to both the shared value and storage before the scene change,
 				// so the spend survives leaving the menu.
 				if (Constants.energyToPlay.Value >= 10) {
 					Constants.energyToPlay.Value -= 10;
 					Constants.SetEnergy (Constants.energyToPlay.Value);
 					SDKManager.instance.LogScreenGoogleAnalytics ("Endless_play");
 					UpdateText ();
 					Constants.SaveEnergy ();
 					Constants.isEnless.Value = 1;
 					Constants.isplayonline.Value = 0;
 					int planeLevel = Constants.GetLevelPlane ((int)Constants.currentPlane - 1);
 					Constants.attackPlane.Value = LoadJsonUpgrade.instance.GetAttackPlaneByLevel (planeLevel);
 					Constants.defendPlane.Value = LoadJsonUpgrade.instance.GetDefendPlaneByLevel (planeLevel);
 					Constants.energyPlane.Value = LoadJsonUpgrade.instance.GetEnergyPlaneByLevel (planeLevel);

 					Constants.currentLevel.Value = 10;
 					Constants.levelLose = (int)Constants.currentLevel;
 					LoadJsonQuest.instance.LoadJsonDataQuest ("QuestLevel" + 10);
 					LoadingScreen.SCENE = "GamePlay";
 					Application.LoadLevel("Loading");
 				} else {
 					DialogSocial.instance.ShowDialog ("Not enough Energy to play!");
 				}
 			}
 		} else {
 			DialogSocial.instance.ShowDialog ("Unlock plane to play!");
 		}

 	}


 	/// <summary>
 	/// Starts normal play: clears the endless and online flags, copies the selected plane's stats
 	/// from its level, and moves to level selection. Nothing happens while the level offer panel is
 	/// open.
 	/// </summary>
 	void FightClick ()
 	{
 		Constants.isEnless.Value = 0;
 		Constants.isplayonline.Value = 0;

 		if (!SocialController.instance.uiLevelOffer.panelLeveOffer.activeInHierarchy) {
 			// If a level 3 or 4 tutorial is running, it is advanced before leaving.
 			if (TutorialController.instance.isTutorialLevel3 || TutorialController.instance.isTutorialLevel4) {
 				TutorialController.instance.CheckTutorialLevel3 ();
 				TutorialController.instance.CheckTutorialLevel4 ();
 			}
 			int planeLevel = Constants.GetLevelPlane (Constants.currentPlane - 1);
 			Constants.attackPlane.Value = LoadJsonUpgrade.instance.GetAttackPlaneByLevel (planeLevel);
 			Constants.defendPlane.Value = LoadJsonUpgrade.instance.GetDefendPlaneByLevel (planeLevel);
 			Constants.energyPlane.Value = LoadJsonUpgrade.instance.GetEnergyPlaneByLevel (planeLevel);


 			// Set before loading so Escape presses during the transition are ignored.
 			isBackClick = true;

 			LoadingScreen.SCENE = "SelectLevel";
 			if(SceneFading.Instance!=null){
 				SceneFading.Instance.LoadLevel("SelectLevel");
 				
 			}else
 			{
 				SceneManager.LoadScene("SelectLevel");
 			}
 			if(SceneFading.Instance!=null){
 				SceneFading.Instance.LoadLevel("SelectLevel");
 			}else
 			{
 				LoadingScreen.SCENE = "SelectLevel";
 				SceneManager.LoadScene("Loading");
 			}
 		}
 	}

 	/// <summary>
 	/// Unlocks the selected plane with crystals if the balance covers its cost_gems price; for
 	/// example 120 crystals and a cost of 100 leave 20. The lock is set before the refresh, so
 	/// CheckActive then shows the plane as playable. The rank panel is refreshed if it is open.
 	/// </summary>
 	public void BuyPlanegemsClick ()
 	{
 		if (Constants.GetCrystal () >= LoadJsonUpgrade.instance.cost_gems [(int)Constants.currentPlane - 1]) {
 			Constants.SetLockPlane ((int)Constants.currentPlane - 1, 1);
 			Constants.AddCrystal (-(int)LoadJsonUpgrade.instance.cost_gems [(int)Constants.currentPlane - 1]);
 			Constants.SaveCrystal ();
 			UpdateText ();
 			CheckActive ();
 			DialogSocial.instance.ShowDialog ("Unlock spacecraft successful!");
 			if (panelUpgradeRank.activeInHierarchy) {
 				UpgradeRankController.instance.SetInfo ();
 			}

 		} else {
 			DialogSocial.instance.ShowDialog ("Not enough crystal to unlock!");
 		}



 	}

 	/// <summary>
 	/// "iap" planes cannot be bought with cards; only plane 11 opens the subscription popup. Other
 	/// planes need at least as many cards as their current rank requires. Only that amount is
 	/// spent, so 35 cards against a requirement of 30 leave 5.
 	/// </summary>
 	public void BuyPlaneClick ()
 	{
 		if (LoadJsonUpgrade.instance.detail [(int)Constants.currentPlane - 1] == "iap") {
 			if((int)Constants.currentPlane == 11){
 				NSubscriptManager.Instance.popup.Show ();
 			}

 		} else {
 			if (Constants.GetCardCollectPlane ((int)Constants.currentPlane - 1) >= LoadJsonUpgrade.instance.GetCardRequireByPlane (Constants.GetLevelRankPlane ((int)Constants.currentPlane - 1))) {
 				Constants.SetLockPlane ((int)Constants.currentPlane - 1, 1);
 				int amountCard = Constants.GetCardCollectPlane ((int)Constants.currentPlane - 1) - LoadJsonUpgrade.instance.GetCardRequireByPlane (Constants.GetLevelRankPlane ((int)Constants.currentPlane - 1));
 				Constants.SetCardCollectPlane ((int)Constants.currentPlane - 1, amountCard);
 				CheckActive ();
 				DialogSocial.instance.ShowDialog ("Unlock spacecraft successful!");
 				if (panelUpgradeRank.activeInHierarchy) {
 					UpgradeRankController.instance.SetInfo ();
 				}

 			} else {
 				DialogSocial.instance.ShowDialog ("Not enough card to unlock!");
 			}

 		}
 	}

 	/// <summary>
 	/// Only sets the flag; the share flow elsewhere reads it to use a screenshot.
 	/// </summary>
 	public void CaptureScreen ()
 	{
 		if (!isClick) {
 			Constants.isShareFromCaptureScreenShot = true;
 		}
 	}

 	/// <summary>
 	/// Confirms a currency purchase. The plane is unlocked first, then the cost value is charged in
 	/// gold or crystals depending on the plane's detail field. Detail values other than "gold" and
 	/// "crystal" deduct nothing.
 	/// </summary>
 	public void YesBuy ()
 	{
 		Constants.SetLockPlane ((int)Constants.currentPlane - 1, 1);
 		popupBuyPlane.SetActive (false);
 		Constants.GetStar ();
 		if (LoadJsonUpgrade.instance.detail [(int)Constants.currentPlane - 1] == "gold") {
 			Constants.AddCoin (-(int)LoadJsonUpgrade.instance.cost [(int)Constants.currentPlane - 1]);
 			Constants.SaveCoin ();
 		} else if (LoadJsonUpgrade.instance.detail [(int)Constants.currentPlane - 1] == "crystal") {
 			Constants.AddCrystal (-(int)LoadJsonUpgrade.instance.cost [(int)Constants.currentPlane - 1]);
 			Constants.SaveCrystal ();
 		}

 		UpdateText ();
 		CheckLockPlane ((int)Constants.currentPlane);
 		DialogSocial.instance.ShowDialog ("UNLOCK SPACESHIP SUCCESSFUL !");


 		// Advances the first unfinished of achievement slots 7, 8 and 9, in that order, by passing
 		// 8, 9 or 10 to SaveAchievement1.
 		if (Constants.GetAchievementProcess (7) == 0)
 			Constants.SaveAchievement1 (8);
 		else if (Constants.GetAchievementProcess (7) == 1 && Constants.GetAchievementProcess (8) == 0)
 			Constants.SaveAchievement1 (9);
 		else if (Constants.GetAchievementProcess (8) == 1 && Constants.GetAchievementProcess (9) == 0)
 			Constants.SaveAchievement1 (10);

 	}

 	public void NoBuy ()
 	{
 		popupBuyPlane.SetActive (false);
 	}

 	public void YesGoShop ()
 	{
 		ItemClick ();
 		popupNotEnoughBuy.SetActive (false);
 	}

 	public void NoGoShop ()
 	{
 		popupNotEnoughBuy.SetActive (false);
 	}

 	/// <summary>
 	/// Unlocks only while the unlock button shows the enabled sprite. Plane 6 goes to the in-app
 	/// purchase instead of a free unlock. The unlock popup closes in every case.
 	/// </summary>
 	public void UnlockClick ()
 	{
 		if (imgUnlock.sprite == btnEnable) {
 			if ((int)Constants.currentPlane != 6) {
 				Constants.SetLockPlane ((int)Constants.currentPlane - 1, 1); 
 				CheckLockPlane ((int)Constants.currentPlane);
 				popupNotiLock.SetActive (true);
 				txtNotiLock.text = "UNLOCK SUCCESSFUL !";
 				txtNotiLock.color = colorNotiLock1;
 			} else {
 				InAppPurchaseController.instance.BuyPlane ();
 			}
 		} else {
 			popupNotiLock.SetActive (true);
 			txtNotiLock.text = "UNLOCK UNSUCCESSFUL !";
 			txtNotiLock.color = colorNotiLock2;
 		}
 		popupUnlockPlane.SetActive (false);
 	}

 	public void CloseNotiLock ()
 	{
 		popupNotiLock.SetActive (false);
 	}

 	void BackClick ()
 	{

 		showCanvas.SetActive (true);
 		itemCanvas.SetActive (false);
 		LastCanvas.SetActive (true);
 		LastUpgradeCanvas.SetActive (false);
 		canvasTop.SetActive (true);
 	}

 	/// <summary>
 	/// Shows or hides the box, online gift and VIP buttons together; they are hidden while the shop
 	/// or the upgrade screen covers the menu.
 	/// </summary>
 	void ToogleTopButton (bool state)
 	{
 		btnBox.gameObject.SetActive (state);
 		onlineGift.gameObject.SetActive (state);
 		vipBtn.gameObject.SetActive (state);
 		
 	}

 	/// <summary>
 	/// Single handler for the back button and Escape. While the tutorial's dark overlay is up, back
 	/// is ignored unless step 3 of the level 3 tutorial is showing. When no listed panel or flag is
 	/// active, the quit prompt opens. Otherwise the else-if chain closes the first open panel in
 	/// its order, so each press peels off one layer, and the order decides which layer goes first
 	/// when several are open.
 	/// </summary>
 	void Back2Click ()
 	{
 		if ( UITutorialController.instance.panelDark.activeInHierarchy &&
 			!UITutorialController.instance.stepTutorialLevel3[2].activeInHierarchy)
 			return;
 		audioSource.Play ();
 		if (!LastUpgradeCanvas.activeInHierarchy
 			&& !itemCanvas.activeInHierarchy
 			&& !archiementPanel.activeInHierarchy
 			&& !panelInfo.activeInHierarchy
 			&& !panelSetting.activeInHierarchy
 			&& !popupBuyPlane.activeInHierarchy
 			&& !popupNotEnoughBuy.activeInHierarchy
 			&& !SocialController.instance.panelLeaderBoard.activeInHierarchy
 			&& !panelOnlineGift.activeInHierarchy
 			&& !SocialController.instance.panelLoading.activeInHierarchy
 			&& !SocialController.instance.panelChoseShareFeed.activeInHierarchy
 			&& !panelQuestDaily.activeInHierarchy
 			&& !SocialController.instance.panelShareShootScreen.activeInHierarchy
 			&& !SocialController.instance.panelShareTwitter.activeInHierarchy
 			&& !SocialController.instance.panelInviteFriendsRandom.activeInHierarchy
 			&& !popupRecommend.activeInHierarchy
 			&& !UIListItem.instance.popupSuccess.activeInHierarchy
 			&& !UIListItem.instance.popupNotEnough.activeInHierarchy
 			&& !popupUnlockPlane.activeInHierarchy
 			&& !popupBuyPlane.activeInHierarchy
 			&& !popupNotEnoughBuy.activeInHierarchy
 			&& !popupNotiLock.activeInHierarchy
 			&& !spinWheelObject.activeInHierarchy
 			&& !isShowSpin
 			&& !popupSuccess10.activeInHierarchy
 			&& !panelUpgradeItem.activeInHierarchy
 			&& !popupGetPlane.activeInHierarchy
 			&& !popupConfirmSpin.activeInHierarchy
 			&& !panelSkipTime.activeInHierarchy
 			&& !SocialController.instance.panelEnoughRecommend.activeInHierarchy
 			&& !PopupManager.instance.popup.activeInHierarchy
 			&& !panelFirstIAP.activeInHierarchy
 			&& !panelBuyVip.activeInHierarchy
 			&& !SocialController.instance.popupReward.activeInHierarchy
 			&& !RateAppControl.instance.popup.activeInHierarchy
 			&& !newPlanePromotionPanel.activeInHierarchy
 			&& !isShowPopupItem
 			&& !dailyOfferPanel.activeInHierarchy
 			&& !SocialController.instance.panelEnoughRecommend.activeInHierarchy
 			&& !SocialController.instance.uiLevelOffer.panelLeveOffer.activeInHierarchy
 			&& !dailyRewardPanel.activeInHierarchy
 			&& !boxPanel.activeInHierarchy
 			&& !panelUpgradeRank.activeInHierarchy
 			&& !marketPanel.activeInHierarchy) {
            quitPanel.SetActive (true);
        }
        else if (RateAppControl.instance.popup.activeInHierarchy) {
 			RateAppControl.instance.popup.SetActive (false);
 		} else if (newPlanePromotionPanel.activeInHierarchy) {
 			newPlanePromotionPanel.SetActive (false);
 		} else if (SocialController.instance.uiLevelOffer.panelLeveOffer.activeInHierarchy) {
 			SocialController.instance.uiLevelOffer.CloseOffer ();
 		} else if (SocialController.instance.panelEnoughRecommend.activeInHierarchy) {
 			SocialController.instance.panelEnoughRecommend.SetActive (false);
 		} else if (panelFirstIAP.activeInHierarchy) {
 			panelFirstIAP.SetActive (false);
 		} else if (dailyOfferPanel.activeInHierarchy) {
 			dailyOfferPanel.SetActive (false);
 		} else if (marketPanel.activeInHierarchy) {
 			marketPanel.SetActive (false);
 		} else if (boxPanel.activeInHierarchy) {
 			boxPanel.SetActive (false);
 		} else if (panelUpgradeRank.activeInHierarchy) {
 			panelUpgradeRank.SetActive (false);
 		} else if (panelBuyVip.activeInHierarchy) {
 			panelBuyVip.SetActive (false);
 		} else if (UIListItem.instance.popupSuccess.activeInHierarchy) {
 			UIListItem.instance.popupSuccess.SetActive (false);
 		} else if (UIListItem.instance.popupNotEnough.activeInHierarchy) {
 			UIListItem.instance.popupNotEnough.SetActive (false);
 		} else if (popupUnlockPlane.activeInHierarchy) {
 			popupUnlockPlane.SetActive (false);
 		} else if (SocialController.instance.popupReward.activeInHierarchy) {
 			SocialController.instance.popupReward.SetActive (false);
 		} else if (PopupManager.instance.popup.activeInHierarchy) {
 			PopupManager.instance.popup.SetActive (false);
 		} else if (SocialController.instance.panelEnoughRecommend.activeInHierarchy) {
 			popupUnlockPlane.SetActive (false);
 		} else if (popupConfirmSpin.activeInHierarchy) {
 			popupConfirmSpin.SetActive (false);
 		} else if (panelSkipTime.activeInHierarchy) {
 			panelSkipTime.SetActive (false);
 		} else if (popupSuccess10.activeInHierarchy) {
 			popupSuccess10.SetActive (false);
 		} else if (popupNotiLock.activeInHierarchy) {
 			popupNotiLock.SetActive (false);
 		} else if (popupBuyPlane.activeInHierarchy) {
 			popupBuyPlane.SetActive (false);
 		} else if (popupNotEnoughBuy.activeInHierarchy) {
 			popupNotEnoughBuy.SetActive (false);
 		} else if (popupGetPlane.activeInHierarchy) {
 			popupGetPlane.SetActive (false);
 		} else if (panelUpgradeItem.activeInHierarchy) {
 			// The upgrade item panel stays open while its own isClick is set.
 			if (UIUpgradeItem.instance != null && !(UIUpgradeItem.instance.isClick)) {
 				panelUpgradeItem.SetActive (false);
 			}
 		} else if (!isShopClick && isShowPopupItem) {
 			SetDefaultPanelGoldAndCrytal ();
 		}
 		else if (archiementPanel.activeInHierarchy) {
 			archiementPanel.SetActive (false);
 		} else if (panelQuestDaily.activeInHierarchy) {
 			// If the daily mission reward is showing, it is closed and settled before the quest
 			// panel closes.
 			if (DailyMission.instance.missionReward.activeInHierarchy) {
 				rewardPanelDaily.SetActive (false);
 				DailyMission.instance.ClosePanelAfterReceived ();
 				
 			}
 			panelQuestDaily.SetActive (false);
 		} else if (panelSetting.activeInHierarchy) {
 			panelSetting.SetActive (false);
 		} else if (popupRecommend.activeInHierarchy) {
 			popupRecommend.SetActive (false);
 		} else if (SocialController.instance.panelInviteFriendsRandom.activeInHierarchy) {
 			SocialController.instance.InviteRandomClose ();
 		} else if (SocialController.instance.panelLoading.activeInHierarchy) {
 			SocialController.instance.panelLoading.SetActive (false);
 		} else if (SocialController.instance.panelChoseShareFeed.activeInHierarchy) {
 			SocialController.instance.panelChoseShareFeed.SetActive (false);
 		} else if (SocialController.instance.panelLeaderBoard.activeInHierarchy) {
 			SocialController.instance.panelLeaderBoard.SetActive (false);
 		} else if (SocialController.instance.panelShareShootScreen.activeInHierarchy) {
 			// Leaving the screenshot share also clears the screenshot flag that CaptureScreen set.
 			Constants.isShareFromCaptureScreenShot = false;
 			SocialController.instance.panelShareShootScreen.SetActive (false);
 		} else if (SocialController.instance.panelShareTwitter.activeInHierarchy) {
 			SocialController.instance.panelShareTwitter.SetActive (false);
 		} else if (popupBuyPlane.activeInHierarchy) {
 			popupBuyPlane.SetActive (false);
 		} else if (popupNotEnoughBuy.activeInHierarchy) {
 			popupNotEnoughBuy.SetActive (false);
 		} else if (panelInfo.activeInHierarchy) {
 			panelInfo.SetActive (false);
 		} else if (panelOnlineGift.activeInHierarchy) {
 			panelOnlineGift.SetActive (false);
 		} else if (LastUpgradeCanvas.activeInHierarchy) {
 			TutorialController.instance.CheckTutorialLevel4 ();
 			LastUpgradeCanvas.SetActive (false);
 			showCanvas.SetActive (true);
 			LastCanvas.SetActive (true);
 			itemShop.gameObject.SetActive (true);
 			isUpgradeOpen = false;
 			ToogleTopButton (true);
 		} else if (spinWheelObject.activeInHierarchy && !isClick) {
 			panelTurn.SetActive (false);
 			spinWheelObject.SetActive (false);
 			LastCanvas.SetActive (true);
 			showCanvas.SetActive (true);
 			luckyWheel.SetActive (false);
 			itemShop.gameObject.SetActive (true);
 			isShowSpin = false;
 		} else if (UIItemControl.instance.listCombo.activeInHierarchy) {
 			UIItemControl.instance.CloseCombo ();
 		} else if (UIItemControl.instance.listItem.activeInHierarchy) {
 			UIItemControl.instance.CloseItem ();
 		} else if (isShopClick && itemCanvas.activeInHierarchy) {
 			if (!isUpgradeOpen) {
 				showCanvas.SetActive (true);
 				LastCanvas.SetActive (true);
 				itemShop.gameObject.SetActive (true);
 				itemCanvas.SetActive (false);
 				isShopClick = false;
 				CheckLockPlane ((int)Constants.currentPlane);
 				if (PopupManager.instance.isHideUpgradeItem) {
 					canvasInfo.SetActive (true);
 					PopupManager.instance.isHideUpgradeItem = false;
 				}
 			} else {
 				itemCanvas.SetActive (false);
 				isShopClick = false;
 				LastUpgradeCanvas.SetActive (true);
 				UIUpgradeControl.instance.SetAnimationMain ();
 			}
 			ToogleTopButton (true);
 		}
 	}

 	/// <summary>
 	/// Closes the achievement panel and restores the effects and bottom canvas it covered.
 	/// </summary>
 	void BackArchiement ()
 	{
 		archiementPanel.SetActive (false);
 		fx.SetActive (true);
 		LastCanvas.SetActive (true);
 	}
 	/// <summary>
 	/// Opens the upgrade screen for an unlocked plane or for plane 1. Only one plane can upgrade at
 	/// a time: the stored upgrade name must be empty or equal the current label text, which
 	/// CheckItemContent writes as "name Lv.n". Otherwise the player is told which plane is
 	/// upgrading.
 	/// </summary>
 	void UpgradeClick ()
 	{
 		Debug.Log ("A");
 		if (!SocialController.instance.uiLevelOffer.panelLeveOffer.activeInHierarchy) {
 			if (Constants.GetLockPlane ((int)Constants.currentPlane - 1) == 1 || Constants.currentPlane.Value == 1) {
 				if (Constants.GetNamePlaneUpgrade () == string.Empty || Constants.GetNamePlaneUpgrade () == txtNamePlane.text) {
 					SDKManager.instance.LogScreenGoogleAnalytics ("Go Upgrade");
 					ToogleTopButton (false);
 					LastUpgradeCanvas.SetActive (true);
 					itemCanvas.SetActive (false);
 					showCanvas.SetActive (false);
 					LastCanvas.SetActive (false);
 					UIUpgradeControl.instance.SetAnimationMain ();
 					IndexPlaneUpdate.instance.SetInfoIndex ();
 					itemShop.gameObject.SetActive (false);
 					isUpgradeOpen = true;

 					if (TutorialController.instance.isTutorialLevel4) {
 						TutorialController.instance.CheckTutorialLevel4 ();
 					}
 				} else if (Constants.GetNamePlaneUpgrade () != string.Empty && Constants.GetNamePlaneUpgrade () != txtNamePlane.text) {

 					DialogSocial.instance.ShowDialog ("Please wait while '" + Constants.GetNamePlaneUpgrade () + "' upgrade!");
 				}
 			}
 		}
 	}

 	/// <summary>
 	/// Writes the plane label as "name Lv.level" and shows the card progress. A locked plane is
 	/// measured against the cards needed at its current rank. An unlocked plane below rank 4 is
 	/// measured against the next rank's requirement, and rank 4 or higher hides the counter. The
 	/// count is wrapped in rich-text red when short; for example 12 of 20 shows a red 12 followed
 	/// by /20.
 	/// </summary>
 	public void CheckItemContent ()
 	{
 		Constants.isShowAnim = true;


 		txtNamePlane.text = string.Format ("{0} Lv.{1}", LoadJsonUpgrade.instance.namePlane [Constants.currentPlane.Value - 1], Constants.GetLevelPlane (Constants.currentPlane - 1));
 		DisableListRank ();
 		if (Constants.GetLockPlane ((int)Constants.currentPlane - 1) == 0) {

 			txtTier.text = "LOCKED";
 			if (Constants.GetCardCollectPlane (Constants.currentPlane - 1) >= LoadJsonUpgrade.instance.GetCardRequireByPlane (Constants.GetLevelRankPlane (Constants.currentPlane - 1))) {
 				txtCardRequire.text = string.Format ("{0}/{1}", Constants.GetCardCollectPlane (Constants.currentPlane - 1), LoadJsonUpgrade.instance.GetCardRequireByPlane (Constants.GetLevelRankPlane (Constants.currentPlane - 1)));
 			} else {
 				txtCardRequire.text = string.Format ("<color=red>{0}</color>/{1}", Constants.GetCardCollectPlane (Constants.currentPlane - 1), LoadJsonUpgrade.instance.GetCardRequireByPlane (Constants.GetLevelRankPlane (Constants.currentPlane - 1)));
 			}
            

 		} else {
 			listRank [Constants.GetLevelRankPlane (Constants.currentPlane - 1)].SetActive (true);
 			if (Constants.GetLevelRankPlane (Constants.currentPlane - 1) < 4) {
 				txtTier.text = "NEXT RANK";
 				if (Constants.GetCardCollectPlane (Constants.currentPlane - 1) >= LoadJsonUpgrade.instance.GetCardRequireByPlane (Constants.GetLevelRankPlane (Constants.currentPlane - 1) + 1)) {
 					txtCardRequire.text = string.Format ("{0}/{1}", Constants.GetCardCollectPlane (Constants.currentPlane - 1), LoadJsonUpgrade.instance.GetCardRequireByPlane (Constants.GetLevelRankPlane (Constants.currentPlane - 1) + 1));
 				} else {
 					txtCardRequire.text = string.Format ("<color=red>{0}</color>/{1}", Constants.GetCardCollectPlane (Constants.currentPlane - 1), LoadJsonUpgrade.instance.GetCardRequireByPlane (Constants.GetLevelRankPlane (Constants.currentPlane - 1) + 1));
 				}
 			} else {
 				cardRequire.SetActive (false);
 			}


 		}
 		imgCard.sprite = listSpriteCard [Constants.currentPlane - 1];
 	}

 	/// <summary>
 	/// Only objects that are currently active are turned off, which avoids needless SetActive
 	/// calls.
 	/// </summary>
 	void DisableListRank ()
 	{
 		for (int i = 0; i < listRank.Count; i++) {
 			if (listRank [i].activeInHierarchy) {
 				listRank [i].SetActive (false);
 			}
 		}
 	}

 	/// <summary>
 	/// Escape goes first to the more-games panel, then to the ads manager; when either reports it
 	/// consumed the back press, the menu does nothing. Otherwise Back2Click runs, unless FightClick
 	/// has already started a scene change.
 	/// </summary>
 	void Update ()
 	{

 			if(Input.GetKeyDown(KeyCode.Escape))
 			{
 				if(ALLATRO.Sdk.Services.Manager.SdkManager.Instance.MoreGamesManager.OnBack()){}
 					
 				else if (ALLATRO.Sdk.Services.Manager.SdkManager.Instance.AdsManager.OnBack()){}
 				

 				else{
 					  if(!isBackClick)
 					  {
 					  	Back2Click();
 					  }
 					}
 				
 			}
    }
    /// <summary>
    /// A count of 0 hides the spin badge. The value -1 is shown as 1, and any other value is shown
    /// as is.
    /// </summary>
    public void UpdateTextSpin ()
 	{
        if (Constants.countSpin == 0) {
        	iconTimeSpin.SetActive (false);
        } else {
            iconTimeSpin.SetActive (true);

            if(Constants.countSpin == -1){
            	txtIndexSpin.text ="1";
            }else
            	txtIndexSpin.text = Constants.countSpin.ToString ();
        }
 	}
 	/// <summary>
 	/// Reads gold, crystals and energy from storage, not from the shared values, so callers must
 	/// save before calling. At 100 energy or more the regeneration counter is hidden; only
 	/// UpdateTxtCounter can show it again.
 	/// </summary>
 	public void UpdateText ()
 	{
		txtCoin.text = Constants.GetGold ().ToString ();
 		txtCrystal.text = Constants.GetCrystal ().ToString ();
 		txtEnergy.text = Constants.GetEnergy ().ToString ();
 		if (Constants.GetEnergy () >= 100) {
 			txtCounter.gameObject.SetActive (false);
 		}
 	}

 	int minute;
 	int second;

 	/// <summary>
 	/// time is in seconds and is shown as mm:ss; for example 125 gives minute 2 and second 5, shown
 	/// as 02:05. At 0 energy the text reads Ready, and at 100 or more the counter is hidden.
 	/// </summary>
 	public void UpdateTxtCounter (int time)
 	{
 		if (Constants.energyToPlay.Value < 100) {
 			txtCounter.gameObject.SetActive (true);
	 			minute = time / 60;
	 			second = time - (minute * 60);
	 			txtCounter.text = String.Format ("{0:00}:{1:00}", minute, second);
 			if (Constants.energyToPlay.Value == 0) {
 				txtCounter.text = "Ready";
 			}
 		}else if(Constants.energyToPlay.Value >= 100){
 			txtCounter.gameObject.SetActive (false);
 		}
 	}



 	public void ClosePopupUnlock ()
 	{
 		popupUnlockPlane.SetActive (false);
 	}

 	/// <summary>
 	/// Stores the double-coin time and the current tick count before quitting, so the remaining
 	/// bonus time can be worked out on the next launch.
 	/// </summary>
 	public void YesClick ()
 	{

 		Constants.SetTimeX2Coin (Constants.currentTimeX2Coin);

 		PlayerPrefs.SetString ("TimeSaveX2Coin", DateTime.Now.Ticks.ToString ());
 		quitPanel.SetActive (false);
 		Application.Quit ();
 	}

 	public void NoClick ()
 	{
 		quitPanel.SetActive (false);
 	}

 	public void ongiftcodeclick(){
		panelGiftCode.gameObject.SetActive(true);
	}

 	public void RestorePurchase ()
 	{
 		InAppPurchaseController.instance.RestorePurchases ();
 	}

 	#region GPGS
 	/// <summary>
 	/// Hides the prompt, shows the loading panel and starts the data load. Closing the loading
 	/// panel is left to the load result handlers.
 	/// </summary>
 	void LoadSaved ()
 	{
 		popupLoadSaved.SetActive (false);
 		SocialController.instance.OpenPanelLoading ();
 		Singleton<DataManager>.Instance.LoadData ();
 	}

 	void CancelLoad ()
 	{
 		popupLoadSaved.SetActive (false);
 	}

 	/// <summary>
 	/// Offers to load only when the request succeeded and returned at least one save; an empty or
 	/// null list shows nothing.
 	/// </summary>
 	public void GetAllSaveGameCallback (SavedGameRequestStatus status, List<ISavedGameMetadata> listSaved)
 	{
 		if (status == SavedGameRequestStatus.Success) {
 			if (listSaved != null && listSaved.Count != 0) {
 				popupLoadSaved.SetActive (true);
 			}
 		} else {
 			Debug.Log ("No one data saved");
 		}
 	}

 	/// <summary>
 	/// Opens the Play Games saved-game picker with at most 5 entries, no option to create a save,
 	/// and deleting allowed.
 	/// </summary>
 	public void ShowSaveGame ()
 	{
 		uint maxNumberOfSavedGamesToShow = 5;
 		bool showCreateSaveUI = false;
 		bool showDeleteSaveUI = true;

 		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
 		savedGameClient.ShowSelectSavedGameUI ("Select saved game",
 			maxNumberOfSavedGamesToShow,
 			showCreateSaveUI,
 			showDeleteSaveUI,
 			OnSavedGameSelected);
 	}

 	/// <summary>
 	/// Only an actual selection loads a file; a cancelled picker does nothing.
 	/// </summary>
 	public void OnSavedGameSelected (SelectUIStatus status, ISavedGameMetadata game)
 	{
 		if (status == SelectUIStatus.SavedGameSelected) {
 			Singleton<PlayGameServiceManager>.Instance.LoadGame (game.Filename, LoadGameCallback);
 		}
 	}

 	/// <summary>
 	/// On success, refreshes the shared values from storage and redraws the menu in the same way as
 	/// SetData.
 	/// </summary>
 	void LoadGameCallback (SavedGameRequestStatus status)
 	{
 		if (status == SavedGameRequestStatus.Success) {
 			SocialController.instance.ClosePanelLoading ();
 			UIListItem.instance.popupSuccess.SetActive (true);
 			UIListItem.instance.txtSuccessContent.text = "LOAD DATA GAME SUCCESSFUL !";
 			Constants.totalRocketClick.Value = Constants.GetRocket ();
 			Constants.totalSupportClick.Value = Constants.GetSupport ();
 			Constants.totalShieldClick.Value = Constants.GetShield ();
 			Constants.lastCoin.Value = Constants.GetGold ();
 			Constants.lastCrystal.Value = Constants.GetCrystal ();
 			Constants.energyToPlay.Value = Constants.GetEnergy ();
 			UpdateText ();
 			UpdateTxtCounter (0);
 			CheckActive ();
 		} else {
 			SocialController.instance.Say ("LOAD DATA GAME FAILED !");
 		}
 	}

 	/// <summary>
 	/// Hides the upgrade explosion effect three seconds after it was started.
 	/// </summary>
 	public IEnumerator WaitHideEff ()
 	{
 		yield return new WaitForSeconds (3);
 		upgradeExplosion.SetActive (false);
 	}

 	public void ClickUpRank ()
 	{
 		panelUpgradeRank.SetActive (true);
 	}


 	public Text costBuyThunder;
 	public GameObject panelFirstIAP,panelBuyVip,newPlanePromotionPanel;
 	Color colorUpgrade1, colorUpgrade04, colorNotiLock1, colorNotiLock2;

 	/// <summary>
 	/// Runs before Start. Button listeners, the instance reference and the shared Constants values
 	/// are all set here, so handlers and other scripts that use instance or those values in their
 	/// own Start find them ready.
 	/// </summary>
 	void Awake ()
 	{
 		animListGold = listGold.GetComponent<Animator> ();
 		animListCrystal = listCrystal.GetComponent<Animator> ();
 		// Full and 40%-alpha white, used by CheckLockPlane for unlocked and locked planes.
 		colorUpgrade1 = new Color (1f, 1f, 1f, 1f);
 		colorUpgrade04 = new Color (1f, 1f, 1f, 0.4f);
 		colorNotiLock1 = new Color (247f, 255f, 0f, 1f);
 		colorNotiLock2 = new Color (255f, 0f, 0f, 1f);
 		costBuyThunder.text = InAppPurchaseController.instance.textThunder;
 		isClick = false;
 		btnLoadSaved.onClick.AddListener (delegate() {
 			LoadSaved ();
 		});
 		btnCancelLoad.onClick.AddListener (delegate() {
 			CancelLoad ();
 		});

 		isWatchVideo = false;
 		// A missing sound preference counts as off here, unlike in OnEnable, where it counts as
 		// on.
 		if (AudioListener.pause && PlayerPrefs.GetInt ("sound") == 1) {
 			AudioListener.pause = false;
 		}

 		imgUnlock = btnUnlock.GetComponent<Image> ();
 		strBuilder = new StringBuilder ();

 		skeletonMain= new SkeletonAnimator[12];
 		skeletonSP1 = new SkeletonAnimator[12];
 		skeletonSP2 = new SkeletonAnimator[12];
 		// Needs twelve entries in each ship array; the SkeletonAnimator components are cached for
 		// CheckSpaceShip.
 		for (int i = 0; i < 12; i++) {
 			skeletonMain[i] = mainSpaceShip[i].GetComponent<SkeletonAnimator> ();
 			skeletonSP1[i] = spSpaceShip1[i].GetComponent<SkeletonAnimator> ();
 			skeletonSP2[i] = spSpaceShip2[i].GetComponent<SkeletonAnimator> ();
 		}


 		cultures = System.Globalization.CultureInfo.CreateSpecificCulture ("el-GR");

 		slideCanvas.SetActive (true);

 		instance = this;

 		fight.onClick.AddListener (delegate {
 			FightClick ();
 		});	

 		btOnline.onClick.AddListener(onClickOnline);
 		buyPlane.onClick.AddListener (delegate {
 			BuyPlaneClick ();
 		});	

 		back.onClick.AddListener (delegate {
 			Back2Click ();
 		});
 		unlockgems_f.onClick.AddListener (delegate {
 			BuyPlanegemsClick ();
 		});
 		upgrade.onClick.AddListener (delegate {
 			UpgradeClick ();
 		});
 		trialplay.onClick.AddListener (delegate {
 			trialClick ();
 		});
 		btnInfo.onClick.AddListener (delegate {
 			ShowInfo ();
 		});

 		itemShop.onClick.AddListener (delegate {
 			ItemClick ();
 		});
 		spinWheel.onClick.AddListener (delegate {
 			ShowSpinWheel ();
 		});
 		btnMarket.onClick.AddListener (delegate {
 			ClickMarket ();
 		});
 		btnLevelOffer.onClick.AddListener (ClickDailyOffer);
		energyBtn.onClick.AddListener (delegate {
			ShowRecommend (RewardedAdsType.ENERGY);
 		});
 		coinBtn.onClick.AddListener (GoldClick);
 		crystalBtn.onClick.AddListener (CrystalClick);
 		btnCloseGold.onClick.AddListener (CloseGoldClick);
 		btnCloseCrytal.onClick.AddListener (ColseCrystalClick);
 		btnSetting.onClick.AddListener (delegate {
 			ShowSetting ();
 		});
 		btnClockUnlock.onClick.AddListener (delegate {
 			ClosePopupUnlock ();
 		});

 		btnUnlock.onClick.AddListener (delegate {
 			UnlockClick ();
 		});
 		yesQuit.onClick.AddListener (delegate {
 			YesClick ();
 		});
 		noQuit.onClick.AddListener (delegate {
 			NoClick ();
 		});

 		// Seeds the in-memory values used by purchases and play from saved storage before any text
 		// is drawn.
 		Constants.lastCoin.Value = Constants.GetGold ();
 		Constants.lastCrystal.Value = Constants.GetCrystal ();
 		Constants.energyToPlay.Value = Constants.GetEnergy ();
 		Constants.levelMissile.Value = Constants.GetLevelMissile ();
 		Constants.levelSupport.Value = Constants.GetLevelSupport ();
 		Constants.levelShield.Value = Constants.GetLevelShield ();
 		Constants.countSpin = Constants.GetCountSpin ();


 		Constants.totalRocketClick.Value = Constants.GetRocket ();
 		Constants.totalSupportClick.Value = Constants.GetSupport ();
 		Constants.totalShieldClick.Value = Constants.GetShield ();
 		txtNamePlane = NamePlane.GetComponent<Text> ();
 		UpdateText ();
 		UpdateTxtCounter (0);
 		UpdateTextSpin ();


 		// A full-unlock build setting marks all twelve planes as unlocked on every load.
 		if (Constants.PlaneFull) {
 			for (int i = 0; i < 12; i++) {
 				Constants.SetLockPlane (i, 1);
 			}
 		}
 		restorePurchase.gameObject.SetActive (Application.platform == RuntimePlatform.IPhonePlayer);

 		LoadJson.instance.LoadJsonDataLevelNewTrial ();

 		// Only for a logged-in user of type 1 is the avatar loaded onto the info button. A cached
 		// image file is preferred; LoadImage resizes the 70 by 70 texture to the image. Without
 		// the file, the avatar is fetched from Facebook and then cached.
 		if (ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.userid.Length > 0 && ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.typeuser == 1) {
 			bool exisFile = FileHandler.isExist (Application.persistentDataPath + ParaSocial.URL_SAVE_IMG + ".dat");
 			if (exisFile) {
 				Texture2D pictrue = new Texture2D (70, 70);
 				pictrue.LoadImage (FileHandler.readBytes (Application.persistentDataPath + ParaSocial.URL_SAVE_IMG + ".dat"));


 				btnInfo.transform.GetComponent<Image> ().sprite = Sprite.Create (pictrue, new Rect (0, 0, pictrue.width, pictrue.height), Vector2.zero);
 			} else {
 				FacebookManager.instance.LoadAvatar (ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.userid
 					, (IGraphResult pictrue) => {
 						Debug.Log ("online showinfo6");
 						if (pictrue.Texture != null) {
 							Debug.Log ("online showinfo7");
 							btnInfo.transform.GetComponent<Image> ().sprite = Sprite.Create (pictrue.Texture, new Rect (0, 0, pictrue.Texture.width, pictrue.Texture.height), Vector2.zero);
 							SocialController.instance.SaveTextureInLocal (pictrue.Texture);
 						}
 					}
 				);
 			}
 		}

 	}

 	#endregion


 	/// <summary>
 	/// Slides the gold list in. If a list is already showing, the crystal list is set back to idle
 	/// so only one is out. The tab type tells the shop which list is shown.
 	/// </summary>
 	void GoldClick ()
 	{		
        if (!isShowSpin)
        {
            animListGold.Play("ListItemShopMove");
            if (isShowPopupItem)
            {
                animListCrystal.Play("ListItemShopIdie");
            }
            Constants.TypeTabTop = RewardedAdsType.GOLD;
            isShowPopupItem = true;
            bgShop.SetActive(true);
            UIListItem.instance.CheckEnableButton();
        }
    }
    /// <summary>
    /// Same as CrystalClick but without refreshing the store prices first.
    /// </summary>
    public void showInappCrytal()
    {
        if (!isShowSpin)
        {
            animListCrystal.Play("ListItemShopMove");
            if (isShowPopupItem)
            {
                animListGold.Play("ListItemShopIdie");
            }
            Constants.TypeTabTop = RewardedAdsType.CRYSTAL;
            isShowPopupItem = true;
            bgShop.SetActive(true);
            UIListItem.instance.CheckEnableButton();
        }
    }

 	/// <summary>
 	/// Refreshes the in-app prices before the crystal list slides in, so the prices shown are
 	/// current.
 	/// </summary>
 	public void CrystalClick ()
 	{
 		if (!isShowSpin) {
 			NIAPController.Singleton.SetPriceText ();
 			animListCrystal.Play ("ListItemShopMove");
            if (isShowPopupItem) {
                animListGold.Play ("ListItemShopIdie");
            }
 			Constants.TypeTabTop = RewardedAdsType.CRYSTAL;
 			isShowPopupItem = true;
 			bgShop.SetActive (true);
 			UIListItem.instance.CheckEnableButton ();
 		}
 	}

        /// <summary>
        /// During the level 4 tutorial the close button only advances the tutorial and leaves the
        /// list open.
        /// </summary>
        private void CloseGoldClick ()
        {
            if (TutorialController.instance.isTutorialLevel4) {
            	TutorialController.instance.CheckTutorialLevel4 ();
            	return;
            }
            bgShop.SetActive (false);
            animListGold.Play ("ListItemShopIdie");
            isShowPopupItem = false;
        }

        private void ColseCrystalClick ()
        {
            if (TutorialController.instance.isTutorialLevel4) {
            	TutorialController.instance.CheckTutorialLevel4 ();
            	return;
            }
            bgShop.SetActive (false);
            animListCrystal.Play ("ListItemShopIdie");
            isShowPopupItem = false;
        }



 	public GameObject btnRestorePlane;

 	void onClickOnline(){

		DialogSocial.instance.ShowDialog ("PVP Coming Soon!");

	}

 	/// <summary>
 	/// Returns the chosen inner coroutine so StartCoroutine runs it: a server login when the player
 	/// is not yet logged in, or a connection check otherwise.
 	/// </summary>
 	IEnumerator logintoplay ()
 	{
 		if (ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.islogin == 0) {
 			return loginmys ();
 		}
 		return logingg ();
 	}

 	/// <summary>
 	/// The login type is 0 for typeuser 1 and 1 for any other type, and the display name is
 	/// URL-escaped before it is sent. On success the profile from the server replaces the local one
 	/// and is saved; the server's crystals and coins are only added when the local balance is
 	/// exactly zero. Then the online scene loads.
 	/// </summary>
 	IEnumerator loginmys ()
 	{
 		int type;
 		if (ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.typeuser == 1) {
 			type = 0;
 		} else {
 			type = 1;
 		}
 		string uid = ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.userid;
 		string dis = ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.disname;
 		dis = WWW.EscapeURL (dis);
 		string url = string.Format ("http://login.example:7982/galaxy/login?username={0}&displayname={1}&password=&typelogin={2}", uid, dis, type);
 		using (WWW www = new WWW (url)) {
 			yield return www;
 			if (www.error == null) {
 				string response = www.text;
 				LoginReModel login = JsonConvert.DeserializeObject<LoginReModel> (response);
 				ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.userid = login.username;
 				ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.disname = login.displayname;
 				ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.money = login.money;
 				ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.win = login.win;
 				ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.lose = login.lose;
 				ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.level = login.lelvel;
 				ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.islogin = 1;
 				ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.savedata ();
 				if (Constants.GetCrystal () == 0) {
 					Constants.AddCrystal (login.crystal);
 					Constants.SaveCrystal ();
 				}
 				if (Constants.GetGold () == 0) {
 					Constants.AddCoin (login.coin);
 					Constants.SaveCoin ();
 				}
 				StartCoroutine (OnlineManager.getInstance ().updatePlayer ());
 				SceneManager.LoadScene ("Online");
 			} else {
 				DialogSocial.instance.ShowDialog ("Login fail");
 			}
 		}
 	}

 	/// <summary>
 	/// Already logged in: a plain request to a public page acts as a connectivity check before the
 	/// online scene loads.
 	/// </summary>
 	IEnumerator logingg ()
 	{
 		string url = "https://www.google.com";
 		using (WWW www = new WWW (url)) {
 			yield return www;
 			if (www.error == null) {
 				StartCoroutine (OnlineManager.getInstance ().updatePlayer ());
 				SceneManager.LoadScene ("Online");
 			} else {
 				DialogSocial.instance.ShowDialog ("Login fail");
 			}
 		}
 	}

 	/// <summary>
 	/// Type 0 uses the game's own sign-in and any other type uses the online sign-in. Both report
 	/// through onlogintogetu, which then continues with logintoplay.
 	/// </summary>
 	void logintogetuser (int type)
 	{
 		if (type == 0) {
 			SocialController.instance.logingame ((int status, string uid, string uname) => {
 				onlogintogetu (0, status, uid, uname);
 			});
 		} else {
 			SocialController.instance.login4online ((int status, string uid, string uname) => {
 				onlogintogetu (1, status, uid, uname);
 			});
 		}
 	}

 	/// <summary>
 	/// Status 1 means success: the identity and login type are saved before logintoplay runs,
 	/// because loginmys reads them back from the player data.
 	/// </summary>
 	void onlogintogetu (int type, int status, string uid, string uname)
 	{
 		if (status == 1) {
 			ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.userid = uid;
 			ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.disname = uname;
 			ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.typeuser = type;
 			ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.savedata ();
 			StartCoroutine (logintoplay ());
 		} else {
 			DialogSocial.instance.ShowDialog ("Login fail");
 		}
 	}

 	void ColsevnClick ()
 	{
 		bgShop.SetActive (false);
 		isShowPopupItem = false;
 	}

 	/// <summary>
 	/// Sets both lists back to idle and clears the popup flag. Back2Click uses this to retract
 	/// whichever list is out.
 	/// </summary>
 	void SetDefaultPanelGoldAndCrytal ()
 	{

 		//set default value

 			animListGold.Play ("ListItemShopIdie");
 			animListCrystal.Play ("ListItemShopIdie");
 			isShowPopupItem = false;
 			bgShop.SetActive (false);
 			
 		
 	}



 	public void ShowDailyBonus ()
 	{
 		dailyRewardPanel.SetActive (true);
 	}

 	/// <summary>
 	/// Chooses the price tier from the purchase count: 10, 20, 40 or 60 crystals, the same tiers
 	/// ShowRecommend displays.
 	/// </summary>
 	public void BuyEnergy ()
 	{
 		int count = PlayerPrefs.GetInt ("NumberBuyEnergy");
 		if (count < 2) {
 			CheckBuyEnergy (10);
 		} else if (count < 6) {
 			CheckBuyEnergy (20);
 		} else if (count < 10) {
 			CheckBuyEnergy (40);
 		} else {
 			CheckBuyEnergy (60);
 		}
 	}

 	/// <summary>
 	/// Checks the in-memory crystal value, deducts the price and saves, then adds 100 energy. The
 	/// purchase count goes up by one, which moves the price to the next tier after the 2nd, 6th and
 	/// 10th purchase; for example the second purchase at 10 makes the next one cost 20. The popup
 	/// price and button sprite are then refreshed.
 	/// </summary>
 	void CheckBuyEnergy (int price)
 	{
 		if (Constants.lastCrystal.Value >= price) {
 			Constants.lastCrystal.Value -= price;
 			Constants.SaveCrystal ();
 			Constants.AddEnergy (100);
 			Constants.SaveEnergy ();
 			DialogSocial.instance.ShowDialog ("100 ENERGY SUCCESSFULLY RECEIVED !");
 			int count = PlayerPrefs.GetInt ("NumberBuyEnergy");
 			count++;
 			PlayerPrefs.SetInt ("NumberBuyEnergy", count);
 			UpdateText ();
 			ShowRecommend (RewardedAdsType.ENERGY);
 			CheckStageImageButton ();

 		} else {
 			popupNotEnough.SetActive (true);
 		}
 	}

 	/// <summary>
 	/// Parses and applies the data when the status is 0, or when a non-null payload comes with
 	/// another status. LoadSaveGame ends up at 1 on every completed path: ReadData sets it when
 	/// data was parsed, and the else branch sets it when nothing was.
 	/// </summary>
 	void OnLoad (int statusCode, object data)
 	{
 		PlayerData playerData = null;
 		if (statusCode == 0) {
 			playerData = JsonConvert.DeserializeObject<PlayerData> (data.ToString ());
 			ReadData (playerData);
 			SetData ();
 		} else if (data != null) {
 			playerData = JsonConvert.DeserializeObject<PlayerData> (data.ToString ());
 			ReadData (playerData);
 			SetData ();
 		}
 		if (playerData != null) {
 			Debug.Log ("OnLoad: playerData=" + JsonConvert.SerializeObject (playerData));
 		} else {
 			PlayerPrefs.SetInt ("LoadSaveGame", 1);
 		}
 	}

 	void OnSave (int statusCode)
 	{
 		Debug.Log ("OnSave: Status Code=" + statusCode);
 	}

 	/// <summary>
 	/// Shows the conflict popup and logs both copies. The player's choice then goes through
 	/// ResolveConflictDataLocal or ResolveConflictDataRemote.
 	/// </summary>
 	void OnDataConflict (object localData, object remoteData)
 	{
 		Debug.Log ("Data conflict");
 		popUpConflict.SetActive (true);
 		ALLATRO.Sdk.Services.PlayerData.PlayerDataTest local = JsonConvert.DeserializeObject<ALLATRO.Sdk.Services.PlayerData.PlayerDataTest> (localData.ToString ());
 		Debug.Log ("Local: " + JsonConvert.SerializeObject (local));
 		ALLATRO.Sdk.Services.PlayerData.PlayerDataTest remote = JsonConvert.DeserializeObject<ALLATRO.Sdk.Services.PlayerData.PlayerDataTest> (remoteData.ToString ());
 		Debug.Log ("Remote: " + JsonConvert.SerializeObject (remote));
 	}

 	/// <summary>
 	/// Writes a loaded save into storage. The load flag is set before the null check, so even an
 	/// empty save counts as loaded. Only nonzero lock values are written, so loading never locks a
 	/// plane that is already unlocked. levelPlane is read with the lockPlane length and levelScore
 	/// and starLevel are read at 60 indices, so those arrays must be at least that long.
 	/// </summary>
 	public void ReadData (PlayerData saveData)
 	{
 		PlayerPrefs.SetInt ("LoadSaveGame", 1);
 		if (saveData == null)
 			return;
 		Constants.SetRocket (saveData.rocket);
 		Constants.SetShield (saveData.shield);
 		Constants.SetSupport (saveData.support);
 		// Currencies go to the shared values first, because the Save calls below write from those
 		// values.
 		Constants.lastCoin.Value = saveData.gold;
 		Constants.lastCrystal.Value = saveData.crystal;
 		Constants.energyToPlay.Value = saveData.energy;
 		Constants.SaveCoin ();
 		Constants.SaveCrystal ();
 		Constants.SaveEnergy ();
 		Constants.SetTotalHighScore (saveData.highScore);
 		Constants.SetLevelCompleted (saveData.levelCompleted);
 		Constants.SetLevelMissile (saveData.levelMissile);
 		Constants.SetLevelSupport (saveData.levelSupport);
 		Constants.SetLevelShield (saveData.levelShield);
 		for (int i = 0; i < saveData.lockPlane.Length; i++) {
 			Constants.SetLevelPlane (i, saveData.levelPlane [i]);
 			if (saveData.lockPlane [i] != 0) {
 				Constants.SetLockPlane (i, saveData.lockPlane [i]);
 			}
 		}
 		for (int i = 0; i < 60; i++) {
 			Constants.SetHighScore (i, saveData.levelScore [i]);
 			Constants.SetLevelStar (i, saveData.starLevel [i]);
 		}
 	}

 	/// <summary>
 	/// Closes the loading panel, reports success, then reloads the shared values from what ReadData
 	/// stored and redraws the menu.
 	/// </summary>
 	void SetData ()
 	{
 		SocialController.instance.ClosePanelLoading ();
 		UIListItem.instance.popupSuccess.SetActive (true);
 		UIListItem.instance.txtSuccessContent.text = "LOAD DATA GAME SUCCESSFUL !";
 		Constants.totalRocketClick.Value = Constants.GetRocket ();
 		Constants.totalSupportClick.Value = Constants.GetSupport ();
 		Constants.totalShieldClick.Value = Constants.GetShield ();
 		Constants.lastCoin.Value = Constants.GetGold ();
 		Constants.lastCrystal.Value = Constants.GetCrystal ();
 		Constants.energyToPlay.Value = Constants.GetEnergy ();
 		UpdateText ();
 		UpdateTxtCounter (0);
 		CheckActive ();
 	}

 	void OnMoreGamePanelClosed ()
 	{
 	}

 	void OnMoreGamePanelOpening ()
 	{
 	}

 	/// <summary>
 	/// Ad rewards are paid in coins, saved at once, and the counter is redrawn.
 	/// </summary>
 	void OnAdReward (int rewards)
 	{
 		Constants.AddCoin (rewards);
 		Constants.SaveCoin ();
 		UpdateText ();
 	}

 	/// <summary>
 	/// Uses the same purchase-count tiers as BuyEnergy to decide whether the energy button looks
 	/// affordable.
 	/// </summary>
 	void CheckStageImageButton ()
 	{
 		int count = PlayerPrefs.GetInt ("NumberBuyEnergy");
 		if (count < 2) {
 			CheckStageEnergy (10);
 		} else if (count < 6) {
 			CheckStageEnergy (20);
 		} else if (count < 10) {
 			CheckStageEnergy (40);
 		} else {
 			CheckStageEnergy (60);
 		}
 	}

 	void CheckStageEnergy (int price)
 	{
 		if (Constants.lastCrystal.Value >= price) {
 			btnEnegry.sprite = enableBtnEnegry;
 		} else {
 			btnEnegry.sprite = disableBtnEnegry;
 		}
 	}

 	/// <summary>
 	/// Tells the save service to keep the local copy, shows loading, and offers the load prompt
 	/// three seconds later through OpenLoadGame.
 	/// </summary>
 	public void ResolveConflictDataLocal ()
 	{
 		ALLATRO.Sdk.Services.Manager.SdkManager.Instance.PlayerDataManager.ResolveConflict (ALLATRO.Sdk.Services.Interfaces.DataId.LOCAL);
 		SocialController.instance.OpenPanelLoading ();
 		popUpConflict.SetActive (false);
 		StartCoroutine (OpenLoadGame ());
 	}

 	/// <summary>
 	/// Same as the local choice, but keeps the remote copy.
 	/// </summary>
 	public void ResolveConflictDataRemote ()
 	{
 		ALLATRO.Sdk.Services.Manager.SdkManager.Instance.PlayerDataManager.ResolveConflict (ALLATRO.Sdk.Services.Interfaces.DataId.REMOTE);
 		SocialController.instance.OpenPanelLoading ();
 		popUpConflict.SetActive (false);
 		StartCoroutine (OpenLoadGame ());
 	}

 	IEnumerator OpenLoadGame ()
 	{
 		yield return new WaitForSeconds (3f);
 		popupLoadSaved.SetActive (true);
 	}

 	public void rateApp ()
 	{
 		PopupManager.instance.ShowPopup ("Please Rate Us", "Do You Love Our Game?", TYPE_POPUP.RATE_US);
 	}

 	/// <summary>
 	/// Opens the page in the Facebook app when it is installed, and in the browser otherwise.
 	/// </summary>
 	public void opendFanpage ()
 	{
 		if (checkPackageAppIsPresent ("com.facebook.katana")) {
 			Application.OpenURL ("fb://page/000000000000000");
 		} else {
 			Application.OpenURL ("https://www.facebook.com/examplegamepage");
 		}
 	}

 	/// <summary>
 	/// Android only: asks the PackageManager through JNI for the installed packages and compares
 	/// each name exactly with the one given. It returns false when none match.
 	/// </summary>
 	public static bool checkPackageAppIsPresent (string package)
 	{
 		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
 		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
 		AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject> ("getPackageManager");
 		AndroidJavaObject installedPackages = packageManager.Call<AndroidJavaObject> ("getInstalledPackages", 0);
 		int size = installedPackages.Call<int> ("size");
 		for (int i = 0; i < size; i++) {
 			AndroidJavaObject info = installedPackages.Call<AndroidJavaObject> ("get", i);
 			string packageName = info.Get<string> ("packageName");
 			if (packageName.CompareTo (package) == 0) {
 				return true;
 			}
 		}
 		return false;
 	}


}
