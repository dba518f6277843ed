/*
 * Central entry point for ads. The first instance to start keeps itself across scenes, destroys
 * later copies and initializes both the Google and the Unity ad managers. ShowAds holds
 * interstitials back by a countdown and a five-second cooldown, then picks Unity Ads or Google by
 * a weighted random index. Most show methods return early when the saved isRemoveAds flag is set.
 * Rewarded ads alternate between Google and Unity.
 */
using UnityEngine;

public class NAdManager : MonoBehaviour
{
    const int _countForAds = 0;
    /// <summary>
    /// Earliest UTC time the next gated ad may show; the default value lies in the past, so the
    /// first call is not held back by time.
    /// </summary>
    System.DateTime nextAdsTime = new System.DateTime();
    public static NAdManager Instance
    {
        set; get;
    }
    int delayTimeSec = 5;

    public string adMobInterID = "YOUR_ADMOB_INTERSTITIAL_ID";
    public string unityID = "YOUR_UNITY_ADS_GAME_ID";
    public string adMobBannerID = "YOUR_ADMOB_BANNER_ID";
    public string adMobRewardID = "YOUR_ADMOB_REWARD_ID";
    public string adMobNativeID = "YOUR_ADMOB_NATIVE_ID";

    // Use this for initialization
    void Start()
    {

        if (Instance == null)
        {
            // Instance is set before Init because AdManagerUnity.Initialize reads unityID through
            // it.
            Instance = this;
            DontDestroyOnLoad(gameObject);
            ResetCountAds();
            Instance.Init();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    int countForAds = 0;
    bool isRequestBanner;
    bool isLock;
    public void ResetCountAds()
    {
        // -1 makes the next ShowAds decrement give -2, so its count check passes at once.
        countForAds = -1;
    }

    /// <summary>
    /// Returns true when an ad was requested or ads are removed, and false when held back. Example:
    /// a show at time T sets nextAdsTime to T+5 s; a call at T+3 s returns false, and one at T+6 s
    /// shows again. isShow skips both gates and the count reset but still starts the cooldown.
    /// </summary>
    public bool ShowAds(bool isShow = false)
    {
        if (PlayerPrefsX.GetBool("isRemoveAds"))
        {
            return true;
        }
        print("ShowAds");
        if ((--countForAds < 0 && nextAdsTime < System.DateTime.UtcNow) || isShow)
        {
            // Weights for the three cases below; case 2 shows nothing.
            int[] weights = new int[] { 100, 100, 0 };

            switch (NRandomWeight.GetRandomWeightedIndex(weights))
            {
                case 0:
                    AdManagerUnity.Instance.ShowAdNormal(string.Empty);
                    break;
                case 1:
                    NGoogleAds.Instance.ShowInterstitial();
                    break;
                case 2:
                    break;
            }
            if (!isShow)
            {
                ResetCountAds();
            }
            nextAdsTime = System.DateTime.UtcNow.AddSeconds(delayTimeSec);
            return true;
        }
        return false;
    }

    public void NShowAds()
    {
        ShowAds();
    }

    public void DisBannerAdmob()
    {
        if (NGoogleAds.Instance.bannerView != null)
        {
            NGoogleAds.Instance.bannerView.Destroy();
        }
    }

    public void ShowAdmodInter()
    {
        if (PlayerPrefsX.GetBool("isRemoveAds"))
        {
            return;
        }
        NGoogleAds.Instance.ShowInterstitial();
    }

    public void ShowAdmobBanner()
    {
        if (PlayerPrefsX.GetBool("isRemoveAds"))
        {
            return;
        }
        isRequestBanner = true;
        NGoogleAds.Instance.RequestBanner();
    }

    public void ShowAdRewardUnity(System.Action callBack = null)
    {
        AdManagerUnity.Instance.ShowAdReward(string.Empty, callBack);
    }

    public void ShowAdTestRewardUnity(System.Action callBack = null)
    {
        AdManagerUnity.Instance.ShowAdReward(string.Empty, callBack);
    }

    public System.Action callActionGG;

    public void ShowAdRewardGG(System.Action callBack = null)
    {
        callActionGG = callBack;
        NGoogleAds.Instance.ShowRewardBasedVideo();
    }

    public void RequestAdmobNativeExpressAdView()
    {
        if (PlayerPrefsX.GetBool("isRemoveAds"))
        {
            return;
        }
        NGoogleAds.Instance.RequestNativeExpressAdView();
    }

    public void ShowNativeAdmob()
    {
        if (PlayerPrefsX.GetBool("isRemoveAds"))
        {
            return;
        }
        NGoogleAds.Instance.ShowNative();
    }

    public void HideAdmobNative()
    {
        NGoogleAds.Instance.HideNative();
    }

    bool isUnityAdsReward;

    /// <summary>
    /// The flag starts false, so the first rewarded ad goes to Google, the next to Unity, and so
    /// on, whether or not the previous ad played.
    /// </summary>
    public void SwitchAdsReward(System.Action callBack = null)
    {
        if (isUnityAdsReward)
        {
            ShowAdRewardUnity(callBack);
            isUnityAdsReward = false;
        }
        else
        {
            ShowAdRewardGG(callBack);
            isUnityAdsReward = true;
        }
    }

    public void Init()
    {
        // Google is initialized first; the Unity side reads its game ID from this instance.
        NGoogleAds.Instance.Initialize();
        AdManagerUnity.Instance.Initialize();
    }
}
