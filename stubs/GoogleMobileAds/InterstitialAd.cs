// Stand-in for Google Mobile Ads' InterstitialAd: LoadAd loads at once (OnAdLoaded), or fails when
// there is no ad unit id (OnAdFailedToLoad); Show prints one line and the ad closes at once
// (OnAdClosed), after which it must be loaded again.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        bool destroyed;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            if (destroyed) return;
            if (string.IsNullOrEmpty(adUnitId))
            {
                if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "Invalid request: no ad unit id" });
                return;
            }
            loaded = true;
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded && !destroyed; }

        public void Show()
        {
            if (!IsLoaded()) return;
            loaded = false;
            Debug.Log("Google Mobile Ads: showing interstitial '" + adUnitId + "'");
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            destroyed = true;
            loaded = false;
        }
    }
}
