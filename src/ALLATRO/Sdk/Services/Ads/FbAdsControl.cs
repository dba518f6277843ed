namespace ALLATRO.Sdk.Services.Ads
{
    using UnityEngine;

    public class FbAdsControl : MonoBehaviour
    {
        public AdManager adsManager;

        public string FB_Interstitial_id_IOS_new;
        public string FB_Reward_id_IOS_new;

        public string FB_Interstitial_id_IOS;
        public string FB_Reward_id_IOS;

        public string FB_Interstitial_id_android;
        public string FB_Reward_id_android;

        string FB_Interstitial_id = "";
        string FB_Reward_id = "";
        AudienceNetwork.InterstitialAd interstitialAd;
        AudienceNetwork.InterstitialAd rewardedVideoAd;
        bool isLoadedintertitialAd = false;
        bool isIntertitialAdLoading = false;
        bool isLoadedrewardedVideoAd = false;
        bool isRewardedVideoAdLoading = false;

        bool isRewardComplete = false;
        int lastRewardValue = 0; 

        int tryLoadInterstitialCount = 0;
        int tryLoadRewardCount = 0;

        void Awake()
        {
#if UNITY_IPHONE
            FB_Interstitial_id = FB_Interstitial_id_IOS;
            FB_Reward_id = FB_Reward_id_IOS;
#else
            FB_Interstitial_id = FB_Interstitial_id_android;
            FB_Reward_id = FB_Reward_id_android;
#endif
        }

        void OnDestroy()
        {
            if (interstitialAd != null)
            {
                interstitialAd.Dispose();
            }
            if (rewardedVideoAd != null)
            {
                rewardedVideoAd.Dispose();
            }
            Debug.Log("InterstitialAdTest was destroyed!");
        }

        public bool IsRewardedAdsLoaded()
        {
            if (string.IsNullOrEmpty(FB_Reward_id))
            {
                return false;
            }
            if (rewardedVideoAd != null && isLoadedrewardedVideoAd)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsInitInterstitial()
        {
            if (interstitialAd != null && isLoadedintertitialAd)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void LoadInterstitial(bool isreload)
        {
            if (!isreload)
            {
                tryLoadInterstitialCount = 0;
            }
            if (isIntertitialAdLoading || tryLoadInterstitialCount > 3)
            {
                return;
            }
            Debug.Log("admanager: loaded Interstitial.");
            if (interstitialAd == null)
            {
                interstitialAd = new AudienceNetwork.InterstitialAd(FB_Interstitial_id);
                interstitialAd.Register(this.gameObject);

                // Set delegates to get notified on changes or when the user interacts with the ad.
                interstitialAd.InterstitialAdDidLoad = () =>
                {
                    Debug.Log("admanager: Interstitial ad loaded.");
                    isLoadedintertitialAd = true;
                    isIntertitialAdLoading = false;
                    tryLoadInterstitialCount = 0;
                    if (adsManager.onLoaded != null)
                    {
                        adsManager.onLoaded();
                    }
                };
                interstitialAd.InterstitialAdDidFailWithError = (string error) =>
                {
                    Debug.Log("admanager: Interstitial ad failed to load tryLoadInterstitialCount=" + tryLoadInterstitialCount);
                    isLoadedintertitialAd = false;
                    isIntertitialAdLoading = false;
                    if (adsManager.onFailedToLoad != null)
                    {
                        adsManager.onFailedToLoad("admanager: fb Failed To Load" + error );
                    }
                    tryLoadInterstitialCount++;
                    LoadInterstitial(true);
                };
                interstitialAd.InterstitialAdDidClose = () =>
                {
                    Debug.Log("admanager: Interstitial ad InterstitialAdDidClose.");
                    LoadInterstitial(false);
                    if (adsManager.onClosed != null)
                    {
                        adsManager.onClosed();
                    }
                };

                // Initiate the request to load the ad.
                
            }
            interstitialAd.LoadAd();
            isIntertitialAdLoading = true;
        }

        public bool ShowInterstitial()
        {
            if (isLoadedintertitialAd)
            {
                interstitialAd.Show();
                isLoadedintertitialAd = false;
                if (adsManager.onOpening != null)
                {
                    adsManager.onOpening();
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        public void LoadRewardedVideo(bool isreload)
        {
            if (string.IsNullOrEmpty(FB_Reward_id))
            {
                return;
            }

            if (!isreload)
            {
                tryLoadRewardCount = 0;
            }
            if (isRewardedVideoAdLoading || tryLoadRewardCount > 10)
            {
                return;
            }
            Debug.Log("admanager: loaded RewardedVideo.");
            if (rewardedVideoAd == null)
            {
                rewardedVideoAd = new AudienceNetwork.InterstitialAd(FB_Reward_id);
                rewardedVideoAd.Register(this.gameObject);

                // Set delegates to get notified on changes or when the user interacts with the ad.
                rewardedVideoAd.InterstitialAdDidLoad = () =>
                {
                    Debug.Log("admanager: RewardedVideo ad loaded.");
                    isLoadedrewardedVideoAd = true;
                    isRewardedVideoAdLoading = false;
                    tryLoadRewardCount = 0;
                    if (adsManager.onLoaded != null)
                    {
                        adsManager.onLoaded();
                    }
                };
                rewardedVideoAd.InterstitialAdDidFailWithError = (string error) =>
                {
                    Debug.Log("admanager: RewardedVideo ad failed to load tryLoadRewardCount=" + tryLoadRewardCount);
                    isLoadedrewardedVideoAd = false;
                    isRewardedVideoAdLoading = false;
                    if (adsManager.onFailedToLoad != null)
                    {
                        adsManager.onFailedToLoad("admanager: fb reward Failed To Load" + error);
                    }
                    tryLoadRewardCount++;
                    LoadRewardedVideo(true);
                };
                rewardedVideoAd.InterstitialAdDidClose = () =>
                {
                    Debug.Log("admanager: RewardedVideo ad RewardedVideoAdDidClose.");
                    LoadRewardedVideo(false);
                    if (isRewardComplete)
                    {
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

                // Initiate the request to load the ad.

            }
            rewardedVideoAd.LoadAd();
            isRewardedVideoAdLoading = true;
        }

        public bool ShowRewardedVideo(int rewardvalue)
        {
            if (string.IsNullOrEmpty(FB_Reward_id)) 
            {
                return false;
            }
            if (isLoadedrewardedVideoAd)
            {
                rewardedVideoAd.Show();
                lastRewardValue = rewardvalue;
                isRewardComplete = true;
                isLoadedrewardedVideoAd = false;
                if (adsManager.onOpening != null)
                {
                    adsManager.onOpening();
                }
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
