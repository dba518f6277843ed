// Stand-in for Google Mobile Ads' BannerView and NativeExpressAdView: nothing is drawn; the view
// records whether it is shown and prints each change. Loading shows it, as on a device.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        readonly string adUnitId;
        readonly AdSize adSize;
        bool destroyed;

        /// <summary>Whether the banner is on the screen now.</summary>
        public bool IsShown { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.adSize = adSize;
        }

        public void LoadAd(AdRequest request) { Show(); }

        public void Show()
        {
            if (destroyed || IsShown) return;
            IsShown = true;
            Debug.Log("Google Mobile Ads: banner '" + adUnitId + "' shown");
        }

        public void Hide()
        {
            if (destroyed || !IsShown) return;
            IsShown = false;
            Debug.Log("Google Mobile Ads: banner '" + adUnitId + "' hidden");
        }

        public void Destroy()
        {
            if (destroyed) return;
            destroyed = true;
            IsShown = false;
            Debug.Log("Google Mobile Ads: banner '" + adUnitId + "' destroyed");
        }

        /// <summary>
        /// The banner's height on this screen, taken as 360 dp wide. A smart banner is 32, 50 or
        /// 90 dp high by the screen's height, as Google sizes it.
        /// </summary>
        public float GetHeightInPixels()
        {
            float density = Screen.width / 360f;
            int heightDp = adSize.height;
            if (adSize == AdSize.SmartBanner)
            {
                float screenHeightDp = Screen.height / density;
                heightDp = screenHeightDp <= 400 ? 32 : screenHeightDp <= 720 ? 50 : 90;
            }
            return heightDp * density;
        }

        /// <summary>The banner's width on this screen: a smart banner spans it.</summary>
        public float GetWidthInPixels()
        {
            return adSize == AdSize.SmartBanner ? Screen.width : adSize.width * Screen.width / 360f;
        }
    }

    public class NativeExpressAdView
    {
        readonly string adUnitId;

        /// <summary>Whether the ad is on the screen now.</summary>
        public bool IsShown { get; private set; }

        public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { Show(); }

        public void Show()
        {
            if (IsShown) return;
            IsShown = true;
            Debug.Log("Google Mobile Ads: native ad '" + adUnitId + "' shown");
        }

        public void Hide()
        {
            if (!IsShown) return;
            IsShown = false;
            Debug.Log("Google Mobile Ads: native ad '" + adUnitId + "' hidden");
        }
    }
}
