// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad is ready at once, and a shown ad
// completes at once with ShowResult.Finished. Nothing is shown; Show prints one line.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        /// <summary>False at all times: a shown ad has already ended when Show returns.</summary>
        public static bool isShowing { get { return false; } }

        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }

        public static bool IsReady() { return true; }

        public static bool IsReady(string placementId) { return true; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Unity Ads: showing ad '" + placementId + "'");
            if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
