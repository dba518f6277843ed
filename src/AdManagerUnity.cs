/*
 * Wraps Unity Ads: a lazily created instance that survives scene loads starts the SDK with the
 * game ID read from NAdManager, shows either the rewardedVideo placement or the default ad, and
 * sends each result to a handler. Every show call starts a coroutine that pauses the game by
 * setting Time.timeScale to 0 until the SDK stops showing, then puts the saved scale back. The
 * normal-ad handler resets NAdManager's ad counter whatever the result. The reward handler runs
 * the stored callback only when the ad finished. Initialize needs NAdManager.Instance to be set
 * before it runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// manage ad ingame
/// </summary>
public class AdManagerUnity : MonoBehaviour
{
    private bool isRemoveAds;
    /// <summary>
    /// Reward callback stored by the latest ShowAdReward that found rewardedVideo ready;
    /// AdCallbackReward invokes it when an ad finishes.
    /// </summary>
    System.Action callBack;
    string idAds = string.Empty;
    /// <summary>
    /// Number of WaitForAd coroutines still running, shared with timeScaleBeforeAd so that
    /// overlapping shows restore the scale only once.
    /// </summary>
    int adWaits;
    float timeScaleBeforeAd;
    private static GameObject parentObject;

    private static AdManagerUnity _Singleton;

    /// <summary>
    /// Builds the manager on first access, on a new GameObject that is kept across scene loads and
    /// also gets a KJScreenShot component. Later accesses return the same component; if it is
    /// destroyed, the Unity null check makes the next access build a new one.
    /// </summary>
    public static AdManagerUnity Instance
    {
        get
        {
            if (!_Singleton)
            {
                parentObject = new GameObject("AdManagerUnity");
                DontDestroyOnLoad(parentObject);

                _Singleton = parentObject.AddComponent<AdManagerUnity>();
                _Singleton.gameObject.AddComponent<KJScreenShot>();
            }

            return _Singleton;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Init AdManagerUnity
    /// </summary>
    public void Initialize()
    {
        // Reads the game ID from NAdManager, so NAdManager.Instance must already be assigned;
        // NAdManager.Start assigns it before calling Init.
        idAds = NAdManager.Instance.unityID;
        // The SDK is initialized once; later calls only refresh idAds.
        if (!UnityEngine.Advertisements.Advertisement.isInitialized)
        {
            UnityEngine.Advertisements.Advertisement.Initialize(idAds, false);
        }
    }

    /// <summary>
    /// show ads rewad. coin
    /// </summary>
    public void ShowAdReward(string zone = "", System.Action callBackAction = null)
    {
        Debug.Log("ShowAd HC");
        // The game is paused even when the placement is not ready; then WaitForAd finds nothing
        // showing after one frame and restores the scale.
        StartCoroutine(WaitForAd());
        if (string.Equals(zone, string.Empty))
        {
            zone = null;
        }
        UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
        options.resultCallback = AdCallbackReward;
        // Only rewardedVideo is checked and shown; when it is not ready, the callback is not
        // stored and does not run.
        if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
        {
            callBack = callBackAction;
            UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
            UnityEngine.Advertisements.Advertisement.Initialize(idAds, false);
        }
    }

    /// <summary>
    /// Show ads 
    /// </summary>
    public void ShowAdNormal(string zone = "")
    {
        Debug.Log("ShowAd Normal");
        StartCoroutine(WaitForAd());
        if (string.Equals(zone, string.Empty))
        {
            zone = null;
        }
        UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
        options.resultCallback = AdCallbackhandler;
        if (UnityEngine.Advertisements.Advertisement.IsReady() && !AdManagerUnity.Instance.isRemoveAds)
        {
            UnityEngine.Advertisements.Advertisement.Show(string.Empty, options);
            UnityEngine.Advertisements.Advertisement.Initialize(idAds, false);
        }
    }

    /// <summary>
    /// callback ad
    /// </summary>
    void AdCallbackhandler(UnityEngine.Advertisements.ShowResult result)
    {
        Debug.Log("Call Back");
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");

                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");

                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");

                break;
        }
        // Runs for every result, including skipped and failed, so the count check in
        // NAdManager.ShowAds passes on its next call; only its cooldown can still hold the next ad
        // back.
        NAdManager.Instance.ResetCountAds();
    }

    /// <summary>
    /// callback ad
    /// </summary>
    void AdCallbackReward(UnityEngine.Advertisements.ShowResult result)
    {
        Debug.Log("Call Back");
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
                // The callback runs only for a finished ad; skipped or failed results give no
                // reward.
                if (callBack != null)
                {
                    callBack();
                }

                Debug.Log("Ad Finished. Rewarding player...");

                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");

                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");

                break;
        }
    }

    IEnumerator WaitForAd()
    {
        // Only the first of waits that overlap saves the time scale and only the last restores it,
        // so a second show does not save the 0 set by the first.
        if (adWaits++ == 0)
            timeScaleBeforeAd = Time.timeScale;
        Time.timeScale = 0f;

        // StartCoroutine runs this up to the first yield, so the scale is already 0 before the
        // show call that follows it. Waiting one frame lets that show mark the ad as showing.
        // yield return null resumes each frame even while timeScale is 0.
        yield return null;

        while (UnityEngine.Advertisements.Advertisement.isShowing)
            yield return null;

        if (--adWaits == 0)
            Time.timeScale = timeScaleBeforeAd;
    }
}
