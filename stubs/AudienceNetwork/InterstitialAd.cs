// Stand-in for Facebook Audience Network's InterstitialAd: LoadAd loads at once and Show prints one
// line and completes at once; their callbacks (InterstitialAdDidLoad, InterstitialAdDidClose) come on
// the next frame, as the SDK sends them. After Dispose the ad neither loads nor shows.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public class InterstitialAd
    {
        readonly string placementId;
        bool disposed;

        public Action InterstitialAdDidLoad { get; set; }
        public Action<string> InterstitialAdDidFailWithError { get; set; }
        public Action InterstitialAdDidClose { get; set; }

        public InterstitialAd(string placementId) { this.placementId = placementId; }

        public void Register(GameObject gameObject) { }

        public void LoadAd()
        {
            if (disposed) return;
            Engine.Post(() => { if (InterstitialAdDidLoad != null) InterstitialAdDidLoad(); });
        }

        public void Show()
        {
            if (disposed) return;
            Debug.Log("Audience Network: showing interstitial '" + placementId + "'");
            Engine.Post(() => { if (InterstitialAdDidClose != null) InterstitialAdDidClose(); });
        }

        public void Dispose() { disposed = true; }
    }
}
