namespace ALLATRO.Sdk.Services.Ads
{
    using System;
    using GoogleMobileAds.Api;
    using UnityEngine;

    /// <summary>
    /// Google AdMob for AdManager: one interstitial, the rewarded video and the bottom banner. Loads
    /// retry a few times after a failure; a closed ad is loaded again. A rewarded video watched to
    /// its end calls adsManager.onGetReward with the value it was shown with.
    /// </summary>
    public class AdMobController : MonoBehaviour
    {
        public AdManager adsManager;

        public string AdMob_Interstitial_id_IOS = "YOUR_ADMOB_INTERSTITIAL_ID_IOS";
        public string AdMob_Reward_id_IOS = "YOUR_ADMOB_REWARD_ID_IOS";
        public string AdMob_Banner_id_IOS = "YOUR_ADMOB_BANNER_ID_IOS";

        public string AdMob_Interstitial_id_android = "YOUR_ADMOB_INTERSTITIAL_ID";
        public string AdMob_Reward_id_android = "YOUR_ADMOB_REWARD_ID";
        public string AdMob_Banner_id_android = "YOUR_ADMOB_BANNER_ID";

        const int MAX_TRY_LOAD_INTERSTITIAL = 3;
        const int MAX_TRY_LOAD_REWARD = 10;

        InterstitialAd interstitialAd;
        RewardBasedVideoAd rewardBasedVideo;
        BannerView bannerView;

        bool isInterstitialLoading = false;
        bool isRewardedVideoLoading = false;
        bool isShowingRewardedVideo = false;
        bool isRewardComplete = false;
        int lastRewardValue = 0;
        bool isBannerShowing = false;

        int tryLoadInterstitialCount = 0;
        int tryLoadRewardCount = 0;

        // The ids are chosen when used, not in Awake, because AdManager can ask for ads before this
        // component wakes.
        string InterstitialId
        {
#if UNITY_IPHONE
            get { return AdMob_Interstitial_id_IOS; }
#else
            get { return AdMob_Interstitial_id_android; }
#endif
        }

        string RewardId
        {
#if UNITY_IPHONE
            get { return AdMob_Reward_id_IOS; }
#else
            get { return AdMob_Reward_id_android; }
#endif
        }

        string BannerId
        {
#if UNITY_IPHONE
            get { return AdMob_Banner_id_IOS; }
#else
            get { return AdMob_Banner_id_android; }
#endif
        }

        void OnDestroy()
        {
            if (interstitialAd != null)
            {
                interstitialAd.Destroy();
            }
            if (bannerView != null)
            {
                bannerView.Destroy();
            }
        }

        public bool IsInitInterstitial()
        {
            return interstitialAd != null && interstitialAd.IsLoaded();
        }

        public bool IsRewardedAdsLoaded()
        {
            return rewardBasedVideo != null && rewardBasedVideo.IsLoaded();
        }

        /// <summary>Lets a new request through after the retries were used up.</summary>
        public void ManualResetTryLoadCount()
        {
            tryLoadInterstitialCount = 0;
            tryLoadRewardCount = 0;
        }

        public void RequestInterstitial()
        {
            if (isInterstitialLoading || tryLoadInterstitialCount > MAX_TRY_LOAD_INTERSTITIAL)
            {
                return;
            }
            Debug.Log("admanager: admob request Interstitial.");
            if (interstitialAd == null)
            {
                interstitialAd = new InterstitialAd(InterstitialId);
                interstitialAd.OnAdLoaded += (sender, args) =>
                {
                    Debug.Log("admanager: admob Interstitial loaded.");
                    isInterstitialLoading = false;
                    tryLoadInterstitialCount = 0;
                    if (adsManager.onLoaded != null)
                    {
                        adsManager.onLoaded();
                    }
                };
                interstitialAd.OnAdFailedToLoad += (sender, args) =>
                {
                    Debug.Log("admanager: admob Interstitial failed to load tryLoadInterstitialCount=" + tryLoadInterstitialCount);
                    isInterstitialLoading = false;
                    if (adsManager.onFailedToLoad != null)
                    {
                        adsManager.onFailedToLoad("admanager: admob Failed To Load " + args.Message);
                    }
                    tryLoadInterstitialCount++;
                    RequestInterstitial();
                };
                interstitialAd.OnAdClosed += (sender, args) =>
                {
                    Debug.Log("admanager: admob Interstitial closed.");
                    RequestInterstitial();
                    if (adsManager.onClosed != null)
                    {
                        adsManager.onClosed();
                    }
                };
            }
            // Set before loading: the network may answer before LoadAd returns.
            isInterstitialLoading = true;
            interstitialAd.LoadAd(new AdRequest.Builder().Build());
        }

        public void RequestRewardBasedVideo()
        {
            if (isRewardedVideoLoading || tryLoadRewardCount > MAX_TRY_LOAD_REWARD)
            {
                return;
            }
            Debug.Log("admanager: admob request RewardedVideo.");
            if (rewardBasedVideo == null)
            {
                // The rewarded video is one object for the whole app (NGoogleAds uses it too), so
                // only the videos shown from here are answered here.
                rewardBasedVideo = RewardBasedVideoAd.Instance;
                rewardBasedVideo.OnAdLoaded += (sender, args) =>
                {
                    if (!isRewardedVideoLoading)
                    {
                        return;
                    }
                    Debug.Log("admanager: admob RewardedVideo loaded.");
                    isRewardedVideoLoading = false;
                    tryLoadRewardCount = 0;
                    if (adsManager.onLoaded != null)
                    {
                        adsManager.onLoaded();
                    }
                };
                rewardBasedVideo.OnAdFailedToLoad += (sender, args) =>
                {
                    if (!isRewardedVideoLoading)
                    {
                        return;
                    }
                    Debug.Log("admanager: admob RewardedVideo failed to load tryLoadRewardCount=" + tryLoadRewardCount);
                    isRewardedVideoLoading = false;
                    if (adsManager.onFailedToLoad != null)
                    {
                        adsManager.onFailedToLoad("admanager: admob reward Failed To Load " + args.Message);
                    }
                    tryLoadRewardCount++;
                    RequestRewardBasedVideo();
                };
                rewardBasedVideo.OnAdRewarded += (sender, args) =>
                {
                    if (isShowingRewardedVideo)
                    {
                        isRewardComplete = true;
                    }
                };
                rewardBasedVideo.OnAdClosed += (sender, args) =>
                {
                    if (!isShowingRewardedVideo)
                    {
                        return;
                    }
                    Debug.Log("admanager: admob RewardedVideo closed.");
                    isShowingRewardedVideo = false;
                    RequestRewardBasedVideo();
                    if (isRewardComplete)
                    {
                        isRewardComplete = false;
                        if (adsManager.onGetReward != null)
                        {
                            adsManager.onGetReward(lastRewardValue);
                        }
                    }
                    if (adsManager.onClosed != null)
                    {
                        adsManager.onClosed();
                    }
                };
            }
            isRewardedVideoLoading = true;
            rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), RewardId);
        }

        /// <summary>An interstitial gives no reward; the value is only logged.</summary>
        public bool ShowInterstitialAd(int rewardvalue)
        {
            if (!IsInitInterstitial())
            {
                return false;
            }
            Debug.Log("admanager: admob show Interstitial reward=" + rewardvalue);
            if (adsManager.onOpening != null)
            {
                adsManager.onOpening();
            }
            interstitialAd.Show();
            return true;
        }

        public bool ShowRewardedVideoAd(int rewardvalue)
        {
            if (!IsRewardedAdsLoaded())
            {
                return false;
            }
            lastRewardValue = rewardvalue;
            isRewardComplete = false;
            isShowingRewardedVideo = true;
            if (adsManager.onOpening != null)
            {
                adsManager.onOpening();
            }
            rewardBasedVideo.Show();
            return true;
        }

        /// <summary>Shows the bottom banner; it is created and loaded the first time.</summary>
        public bool ShowBanerAd()
        {
            if (bannerView == null)
            {
                bannerView = new BannerView(BannerId, AdSize.SmartBanner, AdPosition.Bottom);
                bannerView.LoadAd(new AdRequest.Builder().Build());
            }
            else
            {
                bannerView.Show();
            }
            isBannerShowing = true;
            return true;
        }

        public void HideBannerAd()
        {
            if (bannerView != null)
            {
                bannerView.Hide();
            }
            isBannerShowing = false;
        }

        /// <summary>The banner's height in pixels while it shows, else 0.</summary>
        public int GetBannerAdsHeight()
        {
            if (bannerView == null || !isBannerShowing)
            {
                return 0;
            }
            return (int)bannerView.GetHeightInPixels();
        }

        /// <summary>The banner's width in pixels while it shows, else 0.</summary>
        public int GetBannerAdsWidth()
        {
            if (bannerView == null || !isBannerShowing)
            {
                return 0;
            }
            return (int)bannerView.GetWidthInPixels();
        }
    }
}
