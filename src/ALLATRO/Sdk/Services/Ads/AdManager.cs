/*
 * Routes ad requests for numeric ad ids to several provider controllers and two in-house popup
 * controllers, as a singleton that persists across scenes and is registered with SdkManager. Each
 * id is first recorded in dictAdLoaded with a show type; LoadInterstitial uses the id itself as
 * the type. That type picks the controller in IsInterstitialLoaded, ShowInterstitial,
 * HideInterstitial and OnBack. A readiness check also starts a load when the ad is not ready, so
 * ShowInterstitial's own check doubles as a retry. Rewarded shows go through showCircleReward,
 * which cycles through listStepShow, and the onGetReward hook defaults to cbGetReward, which
 * either forwards the reward or grants currency by Constants.TypeTabTop and then shows a delayed
 * popup.
 */
using BestHTTP;
using ALLATRO.Sdk.Services.Interfaces;
using ALLATRO.Sdk.Services.Manager;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ALLATRO.Sdk.Services.Ads
{
    public class AdManager : MonoBehaviour, IAdsManager, IG2Service
    { 
        /// <summary>
        /// The popup controllers handle show types 1 and 2 and get imageLoader and coinSprite in
        /// Awake. Both must be assigned before Awake runs, or the Init calls throw a
        /// NullReferenceException.
        /// </summary>
        public FullPopupController fullAd = null; 
        public NotFullPopupController notFullAd = null; 
        /// <summary>
        /// Provider controllers by show type: admob serves types 3 and 5 and the banner, unityAds
        /// serves types 4 and 6, and fbads serves types 9 and 10.
        /// </summary>
        public AdMobController admob = null; 
        public UnityAdsController unityAds = null;
        public FbAdsControl fbads = null;
        public ImageLoader imageLoader = null;

        public Sprite coinSprite = null;

        /// <summary>
        /// Read only by ShowBanner, which hides the banner instead of showing it while this is
        /// true.
        /// </summary>
        public bool isAdsPurchased = false;

        /// <summary>
        /// Set by the first instance to run Awake; any later instance destroys its GameObject.
        /// </summary>
        public static AdManager Instance { get; private set; }
        /// <summary>
        /// Awake points these hooks at the cb* methods below. RegisterInterstitialListener can
        /// replace the last four of them.
        /// </summary>
        public Action onLoaded { get; set; }
        public Action<string> onFailedToLoad { get; set; }
        public Action onOpening { get; set; }
        public Action onClosed { get; set; }
        public Action onLeavingApplication { get; set; }
        public Action<int> onGetReward { get; set; }

        /// <summary>
        /// Maps an ad id to its show type, which selects the controller in every switch below.
        /// Types 1 and 2 are stored as 0; see AddToDictAdLoaded.
        /// </summary>
        private Dictionary<int, int> dictAdLoaded = new Dictionary<int, int>();
        /// <summary>
        /// Reward amount per id, passed to the provider's show call. An id without an entry is
        /// shown with 0.
        /// </summary>
        private Dictionary<int, int> dictRewardValue = new Dictionary<int, int>();
        private Dictionary<string, int> dictLoading = new Dictionary<string, int>();

        /// <summary>
        /// Entries are indices into the fixed array {5, 6, 8, 10} in showCircleReward, so each must
        /// be 0 to 3. Awake starts the list empty, and the public setter lets other code fill it.
        /// </summary>
        public List<int> listStepShow { get; set; }

        public delegate void onReward(int value);
        /// <summary>
        /// Set by showCircleReward. While it is non-null, cbGetReward hands the reward to it
        /// instead of granting currency.
        /// </summary>
        private onReward _cbReward = null;

        private bool _isShowReward = false;

        const string pathGetPopup = "ads/popup";

        /// <summary>
        /// Id of the ad last shown or hidden, which OnBack uses to pick the popup to close. It
        /// starts at 0.
        /// </summary>
        int lastShowAdId;

        int idxCurrShowFull;// index full show ads from list step show
        /// <summary>
        /// Wraps to 0 after the last entry, so successive calls rotate through listStepShow.
        /// </summary>
        int idxCurrShowReward;//index reward show ads from list step show

        void Awake()
        {
            // Only the first instance initializes. The default hooks set here pause and resume
            // Time.timeScale around ads.
            if (Instance == null)
            {
                Instance = this;

                onLoaded = cbLoaded;
                onFailedToLoad = cbFailedToLoad;
                onOpening = cbOpening;
                onClosed = cbClosed;
                onLeavingApplication = cbLeavingApplication;
                onGetReward = cbGetReward;

                listStepShow = new List<int>();
                tshowads = 0;

                // Passing the component keeps its GameObject alive across scene loads.
                DontDestroyOnLoad(this);

                fullAd.Init(imageLoader, coinSprite);
                notFullAd.Init(imageLoader, coinSprite);

                // Requires SdkManager.Instance to exist already. The matching UnregisterService
                // call runs in OnDestroy.
                SdkManager.Instance.RegisterService(ServiceType.ADVERTISEMENT, this);
            }
            else if (this != Instance)
            {
                // A second copy removes itself so that Instance stays unique.
                Destroy(gameObject);
            }
        }

        // Use this for initialization
        void Start()
        {

        }


        void OnDestroy()
        {
            // Runs for every instance, including a duplicate destroyed in Awake, and passes that
            // instance to UnregisterService.
            SdkManager.Instance.UnregisterService(ServiceType.ADVERTISEMENT, this); 
        }

        /// <summary>
        /// Replaces the default opening, closed, leaving and reward hooks. After this call the
        /// default Time.timeScale pause and resume in cbOpening and cbClosed only happens if the
        /// new handlers do it themselves.
        /// </summary>
        public void RegisterInterstitialListener(Action onOpened, Action onClosed, Action onLeavingApplication, Action<int> onGetReward)
        {
            this.onOpening = onOpened;
            this.onClosed = onClosed;
            this.onLeavingApplication = onLeavingApplication;
            this.onGetReward = onGetReward;
        }

        /// <summary>
        /// Registers the id with a show type equal to the id and prewarms its provider. An id that
        /// is already known is left alone unless isGetNew forces it to register again, which for
        /// types 3 and 5 also resets admob's try-load count.
        /// </summary>
        public void LoadInterstitial(int id = 1,bool isGetNew=false)
        {
            if (isGetNew || !dictAdLoaded.ContainsKey(id))
            {
                AddToDictAdLoaded(id, id);
            }
        }
         
        private void LoadAd(int id)
        {
        }

        /// <summary>
        /// True if any of the rewarded ids 5, 6, 8 or 10 is ready. Each check may start a load. Id
        /// 8 has no case in IsInterstitialLoaded, so it never counts as ready.
        /// </summary>
        public bool isLoadedReward()
        {
            int[] listrw = { 5, 6, 8, 10 };
            for (int i = 0; i < listrw.Length; i++)
            {
                if (IsInterstitialLoaded(listrw[i])) return true;
            }
            return false;
        }

        /// <summary>
        /// Reports whether the id's show type is ready and, when it is not, asks that provider to
        /// load, so polling this method works as a retry loop. An unknown id is registered through
        /// LoadInterstitial and reports false on this call, and any exception also yields false.
        /// </summary>
        public bool IsInterstitialLoaded(int id)
        {
           try{
                if (dictAdLoaded.ContainsKey(id))
                {
                    switch (dictAdLoaded[id])
                   {
                       // Type 0 counts as ready and fires onClosed at once. So a check on id 1 or
                       // 2, which are stored as 0, runs the closed hook, and by default that sets
                       // Time.timeScale to 1.
                       case 0:
                           //remove ads
                           if (onClosed != null)
                               onClosed();
                           return true;                      
                       case 1://full
                           if (!fullAd.IsAdLoaded(id))
                           {
                               fullAd.TryLoadAd(id);
                               return false;
                           }
                           else
                           {
                               return true;
                           }
                       case 2:
                           if (!notFullAd.IsAdLoaded(id))
                           {
                               notFullAd.TryLoadAd(id);
                               return false;
                           }
                           else
                           {
                               return true;
                           }
                       case 3:
                           if (!admob.IsInitInterstitial())
                           {
                               admob.RequestInterstitial();
                               return false;
                           }
                           else
                           {
                               return true;
                           }
                       case 4:
                           if (!unityAds.IsAdReady())
                           {
                               unityAds.TryInit();
                               return false;
                           }
                           else
                           {
                               return true;
                           }
                       // Types 3 and 5 both use admob but check different ad kinds: type 5 checks
                       // the rewarded video, type 3 the interstitial.
                       case 5:
                           if (!admob.IsRewardedAdsLoaded())
                           {
                               admob.RequestRewardBasedVideo();
                               return false;
                           }
                           else
                           {
                               return true;
                           }
                       case 6:
                           if (!unityAds.IsAdReady())
                           {
                               unityAds.TryInit();
                               return false;
                           }
                           else
                           {
                               return true;
                           }

                       case 9:
                           if (!fbads.IsInitInterstitial())
                           {
                               fbads.LoadInterstitial(false);
                               return false;
                           }
                           else
                           {
                               return true;
                           }
                       case 10:
                           if (!fbads.IsRewardedAdsLoaded())
                           {
                               fbads.LoadRewardedVideo(false);
                               return false;
                           }
                           else
                           {
                               return true;
                           }
                       // Types 7 and 8 and any unknown type end here, so they never report ready.
                       default:
                           return false;
                   }
               }else{
                   // First query for an id: register it with a forced reload, then fall through to
                   // false.
                   LoadInterstitial(id,true);
               }
           }catch(Exception ex){
           }   
           return false;
        }
        
         
        public bool showCircleInterstitial(bool ischeck)
        {
            // Delegates to NAdManager and returns false whatever that call shows.
            NAdManager.Instance.ShowAds(false);
            return false;
        }
        /// <summary>
        /// Tries rewarded ids in rotation until one shows. Example: with listStepShow = [2, 0] and
        /// idxCurrShowReward = 0, it tries listrw[2] = 8, which is never ready, then listrw[0] = 5;
        /// the next call starts again at index 0. An empty list returns false without trying
        /// anything.
        /// </summary>
        public bool showCircleReward(onReward cbreward = null)
        {
            Debug.Log("admanager: showCircleReward");
            int[] listrw = { 5, 6, 8, 10 };
            // Clamps the index in case listStepShow has shrunk since the last call.
            if (idxCurrShowReward >= listStepShow.Count)
                idxCurrShowReward = 0;
            // Stored before showing because the reward arrives later through cbGetReward. After a
            // successful show it stays set; it is cleared below only when nothing showed.
            _cbReward = cbreward;
            _isShowReward = true;
            // At most one attempt per entry. Each attempt advances the shared index, so the next
            // call continues from the following entry.
            for (int i = 0; i < listStepShow.Count; i++)
            {
                int adkey = listrw[listStepShow[idxCurrShowReward]];
                idxCurrShowReward++;
                if (idxCurrShowReward >= listStepShow.Count)
                    idxCurrShowReward = 0;
                Debug.Log("admanager: showCircleReward" + adkey);
                if (ShowInterstitial(adkey)) return true;
            }
            _cbReward = null;
            return false;
        }
        /// <summary>
        /// Shows the id's ad only after the readiness check passes. A failed check may just have
        /// started a load, so the caller can retry later. The stored reward amount, 0 by default,
        /// is passed to the provider.
        /// </summary>
        public bool ShowInterstitial(int id = 1)
        {            
            if (!IsInterstitialLoaded(id))
            {
                return false;
            }
            try
            {
                if (dictAdLoaded.ContainsKey(id))
                {
                    int reward = 0;
                    if (dictRewardValue.ContainsKey(id))
                        reward = dictRewardValue[id];
                    // Recorded before dispatch so that OnBack can later close this popup.
                    lastShowAdId = id;
                    switch (dictAdLoaded[id])
                    {
                        // Type 0 reports a successful show without displaying anything.
                        case 0:
                            //remove ads
                            return true;
                        case 1://full
                            fullAd.ShowAd(id);
                            return true;
                        case 2:
                            notFullAd.ShowAd(id);
                            return true;
                        case 3:
                            admob.ShowInterstitialAd(reward);
                            return true;
                        case 4:
                            unityAds.Show(false, reward, null);
                            return true;
                        case 5:
                            admob.ShowRewardedVideoAd(reward);
                            return true;
                        case 6:
                            unityAds.Show(true, reward, null);
                            return true;
                        // Types 9 and 10 return the controller's own result instead of assuming
                        // success.
                        case 9:
                            return fbads.ShowInterstitial();
                        case 10:
                            return fbads.ShowRewardedVideo(reward);
                        default:
                            return false;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Closes the popup shown for the id and records the id as last shown. Only the in-house
        /// types 1 and 2 close anything. Type 0 returns true with no action, and provider types
        /// return false.
        /// </summary>
        public bool HideInterstitial(int id = 1)
        {
            try
            {
                if (dictAdLoaded.ContainsKey(id))
                {
                    int reward = 0;
                    if (dictRewardValue.ContainsKey(id))
                        reward = dictRewardValue[id];
                    lastShowAdId = id;
                    switch (dictAdLoaded[id])
                    {
                        case 0:
                            //remove ads
                            return true;
                        case 1://full
                            fullAd.CloseAds();
                            return true;
                        case 2:
                            notFullAd.CloseAds();
                            return true;
                        default:
                            return false;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Closes the popup of the last shown id if it is still on screen, and true means something
        /// was closed. It returns false for provider types, for an id with no entry in
        /// dictAdLoaded, and when the popup has already closed.
        /// </summary>
        public bool OnBack()
        {
            try
            {
                if (dictAdLoaded.ContainsKey(lastShowAdId))
                {                   
                    switch (dictAdLoaded[lastShowAdId])
                    {                           
                        case 1://full
                            if(fullAd.IsAdShowing())
                            {
                                fullAd.CloseAds();
                                return true;
                            }
                            return false;
                        case 2:
                            if (notFullAd.IsAdShowing())
                            {
                                notFullAd.CloseAds();
                                return true;
                            }
                            return false;
                        default:
                            return false;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        void LoadAdCallback(HTTPRequest req, HTTPResponse resp)
        {
        }

        /// <summary>
        /// Upserts the id's show type, then prewarms the matching provider. Types 1 and 2 are
        /// rewritten to 0, so their later checks take the type 0 branch. Types 3 to 10 get a reward
        /// value of 10.
        /// </summary>
        private void AddToDictAdLoaded(int id, int type)
        {
            if (dictAdLoaded.ContainsKey(id))
            {
                dictAdLoaded[id] = type;
            }
            else
            {
                dictAdLoaded.Add(id, type);
            }
            // Example: LoadInterstitial(2) stores 2 above, and this line makes it 0.
            // IsInterstitialLoaded(2) then returns true, and ShowInterstitial(2) returns true
            // without showing anything.
            if (type == 1 || type == 2) dictAdLoaded[id] = 0;
            switch (type)
            {
                case 0:
                    //remove ads
                    break;
                case 1:
                    break;//full
                case 2:
                    break;
                case 3:
                    AddToDictRewardValue(id, 10);
                    if (!admob.IsInitInterstitial())
                    {
                        // Resets admob's try-load count before requesting, but only on this
                        // registration path; the requests made from IsInterstitialLoaded skip the
                        // reset.
                        admob.ManualResetTryLoadCount();
                        admob.RequestInterstitial();
                    }
                    break;
                case 4:
                    AddToDictRewardValue(id, 10);
                    if (!unityAds.IsAdReady())
                    {
                        unityAds.TryInit();
                    }
                    break;
                case 5:
                    AddToDictRewardValue(id, 10);
                    if (!admob.IsRewardedAdsLoaded())
                    {
                        admob.ManualResetTryLoadCount();
                        admob.RequestRewardBasedVideo();
                    }
                    break;
                case 6:
                    AddToDictRewardValue(id, 10);
                    if (!unityAds.IsAdReady())
                    {
                        unityAds.TryInit();
                    }
                    break;
                case 7:
                    AddToDictRewardValue(id, 10);
                    break;
                case 8:
                    AddToDictRewardValue(id, 10);
                    break;
                case 9:
                    AddToDictRewardValue(id, 10);
                    if (!fbads.IsInitInterstitial())
                    {
                        fbads.LoadInterstitial(false);
                    }
                    break;
                case 10:
                    AddToDictRewardValue(id, 10);
                    if (!fbads.IsRewardedAdsLoaded())
                    {
                        fbads.LoadRewardedVideo(false);
                    }
                    break;
                // An unknown type still stays in dictAdLoaded, so IsInterstitialLoaded does not
                // register it again and keeps returning false. The failure is reported once,
                // through onFailedToLoad.
                default:

                    if (onFailedToLoad != null)
                        onFailedToLoad("Cannot find ShowType");
                    break;
            }
        }

        /// <summary>
        /// Upsert: a later value for the same id replaces the earlier one.
        /// </summary>
        private void AddToDictRewardValue(int id,int value)
        {
            if (dictRewardValue.ContainsKey(id))
            {
                dictRewardValue[id] = value;
            }
            else
            {
                dictRewardValue.Add(id, value);
            }
        }

        public void RegisterBannerListener(Action onOpened, Action onClosed, Action onLeavingApplication)
        {
        }

        /// <summary>
        /// Shows the admob banner unless ads were purchased; in that case it hides any banner and
        /// reports false. An exception from the controller also yields false.
        /// </summary>
        public bool ShowBanner(int bannerId = 1)
        {
            try
            {
                if (isAdsPurchased)
                {
                    HideBanner();
                    return false;
                }
                return admob.ShowBanerAd();
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Always reports true, without checking whether a banner was showing.
        /// </summary>
        public bool HideBanner(int bannerId = 1)
        { 
            admob.HideBannerAd();
            return true;
        }

        public int GetBannerHeight()
        {
            return admob.GetBannerAdsHeight();
        }
        public int GetBannerWidth()
        {
            return admob.GetBannerAdsWidth();
        }

        public void cbLoaded()
        { 
            Debug.Log("admanager: cbLoaded");
        }
        public void cbFailedToLoad(string err)
        { 
            Debug.Log("admanager: cbFailedToLoad" + err);
        }
        /// <summary>
        /// The default opening hook pauses the game by stopping scaled time. cbClosed and
        /// cbLeavingApplication set it back to 1.
        /// </summary>
        public void cbOpening()
        { 
            Debug.Log("admanager: cbOpening");
            Time.timeScale = 0;
        }
        public void cbClosed()
        { 
            Debug.Log("admanager: cbClosed");
            Time.timeScale = 1;
        }
        public void cbLeavingApplication()
        { 
            Debug.Log("admanager: cbLeavingApplication");
            Time.timeScale = 1;
        }
        /// <summary>
        /// Default reward hook. With a callback from showCircleReward, it forwards the value.
        /// Otherwise it grants a fixed reward chosen by Constants.TypeTabTop and starts
        /// ShowRewardedPopUp. The value argument is used only on the forwarding path.
        /// </summary>
        public void cbGetReward(int value)
        {
            //reward by money           
            Debug.Log("admanager: cbGetReward");
            if (_cbReward != null) { Debug.Log("admanager: cbGetReward1");_cbReward(value); Debug.Log("admanager: cbGetReward11"); }
            else {
                Debug.Log("admanager: cbGetReward2");
                // StartCoroutine runs the coroutine only up to its first yield, so the popup text
                // appears after the grants below have been applied.
                StartCoroutine(ShowRewardedPopUp());
                Debug.Log("admanager: cbGetReward3");
                // The SPACE case requires isWatchVideo. Without it, a SPACE reward falls to the
                // else branch, which has no SPACE case and grants nothing.
                if (MenuEventListener.instance.isWatchVideo && Constants.TypeTabTop == RewardedAdsType.SPACE)
                {
                    Debug.Log("admanager: cbGetReward4");
                    Constants.SetLockPlane(1, 1);
                }
                else
                {
                    Debug.Log("admanager: cbGetReward5");
                    if (Constants.TypeTabTop == RewardedAdsType.SPIN)
                    {
                        Debug.Log("admanager: cbGetReward51");
                        // Increments the in-memory count, persists it and refreshes the wheel
                        // text. SpinWheel.instance must exist.
                        Constants.countSpin += 1;
                        Constants.SetCountSpin(Constants.countSpin);
                        SpinWheel.instance.UpdateText();
                    }
                    else if (Constants.TypeTabTop == RewardedAdsType.ENERGY)
                    {
                        Debug.Log("admanager: cbGetReward52");
                        // Fixed amounts (5 energy, 100 gold, 1 crystal) that match the popup texts
                        // in ShowRewardedPopUp.
                        Constants.AddEnergy(5);
                        Constants.SaveEnergy();
                        MenuEventListener.instance.UpdateText();
                    }
                    else if (Constants.TypeTabTop == RewardedAdsType.GOLD)
                    {
                        Debug.Log("admanager: cbGetReward53");
                        Constants.AddCoin(100);
                        Constants.SaveCoin();
                        MenuEventListener.instance.UpdateText();
                    }
                    else if (Constants.TypeTabTop == RewardedAdsType.CRYSTAL)
                    {
                        Debug.Log("admanager: cbGetReward54");
                        Constants.AddCrystal(1);
                        Constants.SaveCrystal();
                        MenuEventListener.instance.UpdateText();
                    }
                    else if (Constants.TypeTabTop == RewardedAdsType.ENERGY_ENOUGH)
                    {
                        // Restores scaled time explicitly in this case, then grants the amount set
                        // in SocialController.
                        Time.timeScale = 1;
                        Debug.Log("admanager: cbGetReward55");
                        Constants.AddEnergy(SocialController.instance.energyEnough);
                        Constants.SaveEnergy();
                    }
                    else if (Constants.TypeTabTop == RewardedAdsType.GOLD_ENOUGH)
                    {
                        Debug.Log("admanager: cbGetReward56");
                        Constants.AddCoin(SocialController.instance.goldEnough);
                        Constants.SaveCoin();
                    }
                    else if (Constants.TypeTabTop == RewardedAdsType.CRYSTAL_ENOUGH)
                    {
                        Debug.Log("admanager: cbGetReward57");
                        Constants.AddCrystal(SocialController.instance.crystalEnough);
                        Constants.SaveCrystal();
                    }

                    Debug.Log("admanager: cbGetReward6");
                }
            }
        }

        /// <summary>
        /// Shows the confirmation for the reward that cbGetReward just granted. WaitForSeconds uses
        /// scaled time, so while Time.timeScale is 0 the wait does not finish, and the popup
        /// appears only after time resumes.
        /// </summary>
        IEnumerator ShowRewardedPopUp()
        {
            Debug.Log("admanager: ShowRewardedPopUp");
            yield return new WaitForSeconds(0.1f);
            Debug.Log("admanager: ShowRewardedPopUp1");
            if (MenuEventListener.instance.isWatchVideo && Constants.TypeTabTop == RewardedAdsType.SPACE)
            {
                Debug.Log("admanager: ShowRewardedPopUp2");
                MenuEventListener.instance.CheckActive();
                MenuEventListener.instance.txtNotiLock.text = "Unlock successful !";
                MenuEventListener.instance.txtNotiLock.color = new Color(247, 255, 0, 1);
                MenuEventListener.instance.popupNotiLock.SetActive(true);
            }
            else
            {
                Debug.Log("admanager: ShowRewardedPopUp3");
                if (Constants.TypeTabTop == RewardedAdsType.ENERGY)
                {
                    Debug.Log("admanager: ShowRewardedPopUp31");
                    MenuEventListener.instance.txtNotiLock.text = "5 energies received !";
                    MenuEventListener.instance.txtNotiLock.color = new Color(247, 255, 0, 1);
                    MenuEventListener.instance.popupNotiLock.SetActive(true);
                }
                else if (Constants.TypeTabTop == RewardedAdsType.GOLD)
                {
                    Debug.Log("admanager: ShowRewardedPopUp32");
                    MenuEventListener.instance.txtNotiLock.text = "100 gold received !";
                    MenuEventListener.instance.txtNotiLock.color = new Color(247, 255, 0, 1);
                    MenuEventListener.instance.popupNotiLock.SetActive(true);
                }
                else if (Constants.TypeTabTop == RewardedAdsType.CRYSTAL)
                {
                    Debug.Log("admanager: ShowRewardedPopUp33");
                    MenuEventListener.instance.txtNotiLock.text = "1 crystal received !";
                    MenuEventListener.instance.txtNotiLock.color = new Color(247, 255, 0, 1);
                    MenuEventListener.instance.popupNotiLock.SetActive(true);
                }
                else if (Constants.TypeTabTop == RewardedAdsType.SPIN)
                {
                    Debug.Log("admanager: ShowRewardedPopUp34");
                    DialogSocial.instance.ShowDialog("1 Spin received !");
                }
                else if (Constants.TypeTabTop == RewardedAdsType.SKIP_UPGRADE)
                {
                    // The upgrade itself is completed here rather than in cbGetReward, so this
                    // reward takes effect only after the delay.
                    Debug.Log("admanager: ShowRewardedPopUp35");
                    UIUpgradeControl.instance.UpgradeSuccessful();
                    if (MenuEventListener.instance != null)
                        MenuEventListener.instance.StartCoroutine(MenuEventListener.instance.WaitHideEff());
                }
                else if (Constants.TypeTabTop == RewardedAdsType.ENERGY_ENOUGH)
                {
                    Debug.Log("admanager: ShowRewardedPopUp36");
                    if (SelectLevelControl.instance != null)
                        SelectLevelControl.instance.UpdateText();
                    // The energy dialog shows only while scaled time runs at 1 or while a win or
                    // lose popup is active.
                    if ((Time.timeScale == 1) || GamePlayEventListener.instance.winPopup.activeInHierarchy || GamePlayEventListener.instance.losePopup.activeInHierarchy)
                        DialogSocial.instance.ShowDialog("Receive " + SocialController.instance.energyEnough + " energies successful!");
                }
                else if (Constants.TypeTabTop == RewardedAdsType.GOLD_ENOUGH)
                {
                    Debug.Log("admanager: ShowRewardedPopUp37");
                    MenuEventListener.instance.UpdateText();
                    DialogSocial.instance.ShowDialog("Receive " + SocialController.instance.goldEnough + " gold successful!");
                }
                else if (Constants.TypeTabTop == RewardedAdsType.CRYSTAL_ENOUGH)
                {
                    Debug.Log("admanager: ShowRewardedPopUp38");
                    MenuEventListener.instance.UpdateText();
                    DialogSocial.instance.ShowDialog("Receive " + SocialController.instance.crystalEnough + " crystals successful!");
                }
                Debug.Log("admanager: ShowRewardedPopUp4");
            }
        }
        public long tshowads = 0;
    }
}
