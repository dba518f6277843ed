// Stand-in for Google Mobile Ads' RewardBasedVideoAd, the one rewarded-video object of the app:
// LoadAd loads at once (OnAdLoaded), or fails when there is no ad unit id (OnAdFailedToLoad); Show
// prints one line and the video counts as watched at once (OnAdRewarded, then OnAdClosed), after
// which it must be loaded again.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();

        public static RewardBasedVideoAd Instance { get { return instance; } }

        string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        RewardBasedVideoAd() { }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            if (string.IsNullOrEmpty(adUnitId))
            {
                if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "Invalid request: no ad unit id" });
                return;
            }
            this.adUnitId = adUnitId;
            loaded = true;
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("Google Mobile Ads: showing rewarded video '" + adUnitId + "'");
            if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }
}
