namespace ALLATRO.Sdk.Services.Ads
{
    using System;
    using UnityEngine;
    using UnityEngine.Advertisements;

    /// <summary>
    /// Unity Ads for AdManager: the plain video as an interstitial and the rewarded video. A
    /// rewarded video that finishes calls adsManager.onGetReward with the value it was shown with;
    /// every shown ad ends with adsManager.onClosed.
    /// </summary>
    public class UnityAdsController : MonoBehaviour
    {
        public AdManager adsManager;

        public string Unity_Game_id_IOS = "YOUR_UNITY_ADS_GAME_ID_IOS";
        public string Unity_Game_id_android = "YOUR_UNITY_ADS_GAME_ID";
        public bool testMode = false;

        const string PLACEMENT_VIDEO = "video";
        const string PLACEMENT_REWARDED_VIDEO = "rewardedVideo";

        string GameId
        {
#if UNITY_IPHONE
            get { return Unity_Game_id_IOS; }
#else
            get { return Unity_Game_id_android; }
#endif
        }

        public bool IsAdReady()
        {
            return Advertisement.isInitialized && Advertisement.IsReady();
        }

        public void TryInit()
        {
            if (!Advertisement.isInitialized)
            {
                Debug.Log("admanager: unity ads initialize.");
                Advertisement.Initialize(GameId, testMode);
            }
        }

        /// <summary>
        /// Shows the rewarded or the plain video. onResult, when given, hears how the ad ended,
        /// after AdManager's callbacks. Returns false, and starts the set-up, when no ad is ready.
        /// </summary>
        public bool Show(bool isRewarded, int rewardvalue, Action<ShowResult> onResult)
        {
            if (!IsAdReady())
            {
                TryInit();
                return false;
            }
            if (adsManager.onOpening != null)
            {
                adsManager.onOpening();
            }
            ShowOptions options = new ShowOptions();
            options.resultCallback = result => OnShowResult(result, isRewarded, rewardvalue, onResult);
            Advertisement.Show(isRewarded ? PLACEMENT_REWARDED_VIDEO : PLACEMENT_VIDEO, options);
            return true;
        }

        void OnShowResult(ShowResult result, bool isRewarded, int rewardvalue, Action<ShowResult> onResult)
        {
            Debug.Log("admanager: unity ads result " + result);
            if (result == ShowResult.Finished)
            {
                if (isRewarded && adsManager.onGetReward != null)
                {
                    adsManager.onGetReward(rewardvalue);
                }
            }
            else if (result == ShowResult.Failed)
            {
                if (adsManager.onFailedToLoad != null)
                {
                    adsManager.onFailedToLoad("admanager: unity ads failed to show");
                }
            }
            if (adsManager.onClosed != null)
            {
                adsManager.onClosed();
            }
            if (onResult != null)
            {
                onResult(result);
            }
        }
    }
}
