using System;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// The Google Mobile Ads side of NAdManager: an interstitial, the rewarded video, a banner and a
/// native ad, on the ad unit ids NAdManager holds. Each interstitial and video is loaded again
/// after it closes; a watched video calls NAdManager's callActionGG. Created at first use on a
/// kept object, like AdManagerUnity.
/// </summary>
public class NGoogleAds : MonoBehaviour
{
    private static NGoogleAds _instance;

    public static NGoogleAds Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject parentObject = new GameObject("NGoogleAds");
                DontDestroyOnLoad(parentObject);
                _instance = parentObject.AddComponent<NGoogleAds>();
            }
            return _instance;
        }
    }

    public BannerView bannerView { get; private set; }

    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    private NativeExpressAdView nativeExpressAdView;
    private bool isShowingReward;

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void Initialize()
    {
        if (interstitial != null)
        {
            return;
        }
        interstitial = new InterstitialAd(NAdManager.Instance.adMobInterID);
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.LoadAd(CreateAdRequest());

        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.LoadAd(CreateAdRequest(), NAdManager.Instance.adMobRewardID);
    }

    public void ShowInterstitial()
    {
        Initialize();
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            print("NGoogleAds: interstitial not loaded");
            interstitial.LoadAd(CreateAdRequest());
        }
    }

    public void ShowRewardBasedVideo()
    {
        Initialize();
        if (rewardBasedVideo.IsLoaded())
        {
            isShowingReward = true;
            rewardBasedVideo.Show();
        }
        else
        {
            print("NGoogleAds: rewarded video not loaded");
            rewardBasedVideo.LoadAd(CreateAdRequest(), NAdManager.Instance.adMobRewardID);
        }
    }

    /// <summary>A new banner at the bottom, in place of the one before; it shows once loaded.</summary>
    public void RequestBanner()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        bannerView = new BannerView(NAdManager.Instance.adMobBannerID, AdSize.SmartBanner, AdPosition.Bottom);
        bannerView.LoadAd(CreateAdRequest());
    }

    public void RequestNativeExpressAdView()
    {
        if (nativeExpressAdView != null)
        {
            nativeExpressAdView.Hide();
        }
        nativeExpressAdView = new NativeExpressAdView(NAdManager.Instance.adMobNativeID, new AdSize(320, 150), AdPosition.Bottom);
        nativeExpressAdView.LoadAd(CreateAdRequest());
    }

    public void ShowNative()
    {
        if (nativeExpressAdView == null)
        {
            RequestNativeExpressAdView();
        }
        nativeExpressAdView.Show();
    }

    public void HideNative()
    {
        if (nativeExpressAdView != null)
        {
            nativeExpressAdView.Hide();
        }
    }

    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder().Build();
    }

    private void HandleInterstitialClosed(object sender, EventArgs args)
    {
        interstitial.LoadAd(CreateAdRequest());
    }

    // The rewarded video is one object shared with AdMobController, so only the videos shown from
    // here are answered here.
    private void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        if (isShowingReward && NAdManager.Instance.callActionGG != null)
        {
            NAdManager.Instance.callActionGG();
        }
    }

    private void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        if (!isShowingReward)
        {
            return;
        }
        isShowingReward = false;
        rewardBasedVideo.LoadAd(CreateAdRequest(), NAdManager.Instance.adMobRewardID);
    }
}
