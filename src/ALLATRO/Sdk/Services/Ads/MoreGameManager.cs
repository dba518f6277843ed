/*
 * Loads a list of games to promote, either from the server path ads/moregames or from a
 * PlayerPrefs copy kept for 15 minutes. It fills the MoreGameItem rows and shows them in a panel
 * that slides up from below the screen. Awake registers the component with SdkManager as the
 * MORE_GAME service. The usual order is LoadMoreGames, then either the cache or GetAd and
 * GetAdCallback, then TakeAdData, and later ShowMoreGames. Clicking or closing slides the panel
 * back down and deactivates it 0.2 s later. Results go to the six listener actions set through
 * RegisterListener.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BestHTTP;
using ALLATRO.Sdk.Services.Interfaces;
using ALLATRO.Sdk.Services.Manager;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using System.Text;



namespace ALLATRO.Sdk.Services.Ads
{
    public class MoreGameManager : MonoBehaviour, IMoreGamesManager, IG2Service
    {
        public GameObject panelAd;
        public Image scrollBarHandleImage;
        public Sprite spriteCoin;
        public RectTransform moreGameTransform;
        public List<MoreGameItem> listAdItem = new List<MoreGameItem>();
        public ImageLoader imageLoader;
        
        /// <summary>
        /// Seconds over which the scroll bar handle fades out after the list is scrolled.
        /// </summary>
        private float scrollBarShowTimeMax = 0.3f;
        private float scrollBarShowTime = 0.3f;
        private const string pathGetMoreGame = "ads/moregames";
        /// <summary>
        /// Set only by TakeAdData, with its entries already trimmed to the number of rows.
        /// </summary>
        private MoreGameResponse cacheMoreGame;

        /// <summary>
        /// True while a server request is in flight; it blocks new loads and shows.
        /// </summary>
        private bool isAdLoading;
        private bool isAdShowing;

        /// <summary>
        /// Offset and limit of the last load, reused when ShowMoreGames has to trigger a reload.
        /// </summary>
        private int lastOffset;
        private int lastLimit;

        /// <summary>
        /// firstPoint is the hidden position just below the screen and secondPoint the shown
        /// position; ShowMoreGames computes both.
        /// </summary>
        private Vector3 firstPoint;
        private Vector3 secondPoint;
        private RectTransform panelRectTransform;
        bool isAnimationMoveUp = true;
        /// <summary>
        /// Used with journeyLength to pace the slide: elapsed milliseconds divided by distance in
        /// local units gives the Lerp fraction.
        /// </summary>
        private DateTime startTime;
        private float journeyLength;

        const string MOREGAME_CACHE_TIME = "ALLATRO.Sdk.Services.Ads.MoreGames_cache_time";
        const string MOREGAME_CACHE = "ALLATRO.Sdk.Services.Ads.MoreGames_cache";
        /// <summary>
        /// Cache lifetime in minutes.
        /// </summary>
        const int MOREGAME_CACHE_TIMEOUT = 15;

        public Action onLoaded { get; set; }
        public Action<int, string> onFailedToLoad { get; set; }
        public Action onOpening { get; set; }
        public Action onClosed { get; set; }
        public Action onLeavingApplication { get; set; }
        public Action<int> onGetReward { get; set; }

        private void Awake()
        {
            panelRectTransform = panelAd.GetComponent<RectTransform>();
            SdkManager.Instance.RegisterService(ServiceType.MORE_GAME, this);
        }

        private void OnDestroy()
        {
            SdkManager.Instance.UnregisterService(ServiceType.MORE_GAME, this);
        }

        /// <summary>
        /// While showing, fades the handle and slides the panel up. While the panel is active and
        /// not moving up, it slides the panel down; this branch does not check isAdShowing, because
        /// ResetAd clears that flag before the slide down ends.
        /// </summary>
        private void Update()
        {
            if (isAdShowing)
            {
                if (scrollBarShowTime > 0)
                {
                    scrollBarShowTime -= Time.deltaTime;

                    if (scrollBarShowTime < 0)
                    {
                        scrollBarShowTime = 0;
                    }
                    // Scales every channel, alpha included: with 0.15 s left of 0.3 the color is
                    // white times 0.5.
                    scrollBarHandleImage.color = Color.white * scrollBarShowTime / scrollBarShowTimeMax;
                }

                if (isAnimationMoveUp)
                {
                    if (Math.Abs(moreGameTransform.localPosition.y - secondPoint.y) > 5f)
                    {
                        scrollBarHandleImage.color = Color.white * 0;
                        var timeSpent = (DateTime.Now - startTime).TotalMilliseconds;
                        var timeFraction = timeSpent / journeyLength;
                        // Lerps from the current position, not the start, so each frame covers a
                        // share of what remains. For a distance of 800, after 80 ms the fraction
                        // is 0.1. Vector3.Lerp clamps fractions above 1 to the target.
                        moreGameTransform.localPosition = Vector3.Lerp(moreGameTransform.localPosition, secondPoint, (float)timeFraction);
                    }
                }
            }
            if (panelAd.activeSelf && !isAnimationMoveUp)
            {
                if (Math.Abs(moreGameTransform.localPosition.y - firstPoint.y) > 5f)
                {
                    scrollBarHandleImage.color = Color.white * 0;
                    var timeSpent = (DateTime.Now - startTime).TotalMilliseconds;
                    var timeFraction = timeSpent / journeyLength;
                    moreGameTransform.localPosition = Vector3.Lerp(moreGameTransform.localPosition, firstPoint, (float)timeFraction);
                }
            }
        }

        /// <summary>
        /// Replaces all six listeners at once; null is allowed because each is invoked with ?.
        /// </summary>
        public void RegisterListener(Action onLoaded, Action<int, string> onFailedToLoad, Action onOpened, Action onClosed, Action onLeavingApplication, Action<int> onGetReward)
        {
            this.onLoaded = onLoaded;
            this.onFailedToLoad = onFailedToLoad;
            this.onOpening = onOpened;
            this.onClosed = onClosed;
            this.onLeavingApplication = onLeavingApplication;
            this.onGetReward = onGetReward;
        }

        /// <summary>
        /// Returns true only when it closed a showing list, so the caller knows the back press was
        /// handled.
        /// </summary>
        public bool OnBack()
        {
            try
            {
                if (isAdShowing)
                {
                    CloseAd();
                    return true;
                }
            }
            catch (Exception)
            {
                // ignored
            }
            return false;
        }

        public void OnScrollBarValueChange()
        {
            scrollBarShowTime = scrollBarShowTimeMax;
            scrollBarHandleImage.color = Color.white;
        }

        public bool IsMoreGamesShowing()
        {
            return isAdShowing;
        }

        public bool IsMoreGamesLoading()
        {
            return isAdLoading;
        }

        /// <summary>
        /// Returns early while a request is running. Unless isGetNew is set, a fresh cache is used
        /// and no request is made. A limit above the row count is cut down, so 10 with 6 rows
        /// becomes 6, while 0 is sent as no limit at all.
        /// </summary>
        public void LoadMoreGames(int offset = 0, int limit = 0, bool isGetNew = false)
        {
            if (isAdLoading)
            {
                return;
            }
            if (!isGetNew)
            {
                if (GetDataFromCache())
                {
                    return;
                }
            }
            try
            {
                if (limit > listAdItem.Count)
                {
                    limit = listAdItem.Count;
                }
                lastOffset = offset;
                lastLimit = limit;
                GetAd(offset, limit);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Fails and starts a reload with the last offset and limit when the list is showing,
        /// loading or never loaded. It returns false on an empty list, and true once the slide up
        /// has started.
        /// </summary>
        public bool ShowMoreGames()
        {
            try
            {
                if (isAdShowing || isAdLoading || cacheMoreGame == null)
                {
                    onFailedToLoad?.Invoke(0, "isAdsShowing OR isAdsLoading");
                    LoadMoreGames(lastOffset, lastLimit);
                    return false;
                }

                if (cacheMoreGame == null)
                {
                    onFailedToLoad?.Invoke(0, "Ad not loaded");
                    return false;
                }
                if (cacheMoreGame.ListAdData.Count == 0)
                {
                    return false;
                }

                isAdShowing = true;
                panelAd.SetActive(true);
                {
                    // Only rows that hold data refresh their reward or install label.
                    for (var i = 0; i < listAdItem.Count; i++)
                    {
                        if (i < cacheMoreGame.ListAdData.Count)
                        {
                            listAdItem[i].SetButton();
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                onOpening?.Invoke();

                AdHelper.SendLogShowAd(null, cacheMoreGame.GroupId);

                // Target heights depend on row count and orientation. Portrait uses a 1280-unit
                // reference height; landscape uses 720, or 960 when GetScreenRatio is 2.
                // Screen.height / 2 is integer division. For example, a portrait 1920 screen gives
                // a scale of 1.5, and 960 / 1.5 = 640, so two rows end at 639 - 640 = -1.
                float scale = 0;
                if (AdHelper.GetOrientation() == 1)
                {
                    scale = Screen.height / 1280f;
                    if (cacheMoreGame.ListAdData.Count == 1)
                    {
                        secondPoint = Vector3.up * (409 - (Screen.height / 2) / scale);
                    }
                    else if (cacheMoreGame.ListAdData.Count == 2)
                    {
                        secondPoint = Vector3.up * (639 - (Screen.height / 2) / scale);
                    }
                    else if (cacheMoreGame.ListAdData.Count == 3)
                    {
                        secondPoint = Vector3.up * (869 - (Screen.height / 2) / scale);
                    }
                    else if (cacheMoreGame.ListAdData.Count == 4)
                    {
                        secondPoint = Vector3.up * (1099 - (Screen.height / 2) / scale);
                    }
                    else
                    {
                        secondPoint = Vector3.up * (1223.4f - (Screen.height / 2) / scale);
                    }
                }
                else
                {
                    scale = Screen.height / 720f;
                    if (AdHelper.GetScreenRatio() == 2)
                    {
                        scale = Screen.height / 960f;
                        
                    }
                    if (cacheMoreGame.ListAdData.Count == 1)
                    {
                        secondPoint = Vector3.up * (299 - (Screen.height / 2) / scale);
                    }
                    else if (cacheMoreGame.ListAdData.Count == 2)
                    {
                        secondPoint = Vector3.up * (449 - (Screen.height / 2) / scale);
                    }
                    else if (cacheMoreGame.ListAdData.Count == 3)
                    {
                        secondPoint = Vector3.up * (599 - (Screen.height / 2) / scale);
                    }
                    else
                    {
                        secondPoint = Vector3.up * (689 - (Screen.height / 2) / scale);
                    }
                    
                }

                // Ten units below the bottom edge; on that 1920 screen this is -650.
                firstPoint = Vector3.up * (-1 * (Screen.height / 2) / scale - 10);

                // The panel snaps to the hidden point, then Update moves it toward secondPoint
                // starting from this time.
                moreGameTransform.localPosition = firstPoint;
                startTime = DateTime.Now;
                journeyLength = Vector3.Distance(firstPoint, secondPoint);
                isAnimationMoveUp = true;
                return true;
            }
            catch (Exception)
            {
                // ignored
            }
            return false;
        }

        /// <summary>
        /// Always reports success, whether or not anything was showing.
        /// </summary>
        public bool HideMoreGames()
        {
            if (isAdShowing)
            {
                CloseAd();
            }
            return true;
        }

        /// <summary>
        /// First throws if no cached ad has this GetId. The first click on a bundle records it and
        /// pays ad.Reward, while later clicks pay nothing. The state is reset, the game or store is
        /// opened, and the panel slides down.
        /// </summary>
        public void ClickAd(string adGetId)
        {
            var ad = cacheMoreGame.ListAdData.First(a => a.GetId == adGetId);

            if (!AdHelper.IsReceivedReward(ad.BundleId))
            {
                AdHelper.SendLogClickAd(adGetId, 1);
                AdHelper.AddNewBundleReceivedReward(ad.BundleId);

                onLeavingApplication?.Invoke();
                onGetReward?.Invoke(ad.Reward);

            }
            else
            {
                AdHelper.SendLogClickAd(adGetId, 0);
                onLeavingApplication?.Invoke();
            }

            ResetAd();
            AdHelper.OpenGame(ad.BundleId, ad.StoreUrl);
            startTime = DateTime.Now;
            journeyLength = Vector3.Distance(secondPoint, firstPoint);
            isAnimationMoveUp = false;
            // Started by name, so the string must match the coroutine method below.
            StartCoroutine("HidePanelAd");
        }

        /// <summary>
        /// Reads cacheMoreGame.GroupId, so it needs a list to have been loaded.
        /// </summary>
        public void CloseAd()
        {
            onClosed?.Invoke();
            AdHelper.SendLogCloseAd(cacheMoreGame.GroupId);
            startTime = DateTime.Now;
            journeyLength = Vector3.Distance(secondPoint, firstPoint);
            isAnimationMoveUp = false;
            StartCoroutine("HidePanelAd");
            ResetAd();
        }

        /// <summary>
        /// The delay gives Update time to slide the panel down, since Update only moves it while
        /// panelAd is active.
        /// </summary>
        IEnumerator HidePanelAd()
        {
            yield return new WaitForSeconds(.2f);
            panelAd.SetActive(false);
        }

        /// <summary>
        /// Uses the stored response only if both keys are set, the stored UTC time plus 15 minutes
        /// is still later than now, and the list is non-empty. Saved ten minutes ago, it expires in
        /// five more and counts as fresh. It returns true only after TakeAdData has taken the data.
        /// </summary>
        private bool GetDataFromCache()
        {
            var limitedTime = PlayerPrefs.GetString(MOREGAME_CACHE_TIME);
            var adData = PlayerPrefs.GetString(MOREGAME_CACHE);

            if (string.IsNullOrEmpty(limitedTime) == false && string.IsNullOrEmpty(adData) == false)
            {
                var cachedTime = DateTime.Parse(limitedTime);
                var compareTime = DateTime.Compare(cachedTime.AddMinutes(MOREGAME_CACHE_TIMEOUT), DateTime.UtcNow);

                if (compareTime > 0)
                {
                    var response = JsonConvert.DeserializeObject<ServerResponse<MoreGameResponse>>(adData);
                    if (response != null && response.data != null && response.data.ListAdData != null && response.data.ListAdData.Count > 0)
                    {
                        TakeAdData(response.data);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Clears both flags, so a load may start again right away.
        /// </summary>
        private void ResetAd()
        {
            isAdShowing = false;
            isAdLoading = false;
        }
        
        /// <summary>
        /// An empty or missing list reports 204. Otherwise entries are removed from the end of the
        /// passed list until it fits the rows, so 8 entries with 6 rows lose the last 2. Rows
        /// without data are hidden, and onLoaded fires last.
        /// </summary>
        private void TakeAdData(MoreGameResponse moreGameResponse)
        {
            if (moreGameResponse == null || moreGameResponse.ListAdData == null || moreGameResponse.ListAdData.Count == 0)
            {
                onFailedToLoad?.Invoke(204, "No more games");
                return;
            }

            while (moreGameResponse.ListAdData.Count > listAdItem.Count)
            {
                moreGameResponse.ListAdData.RemoveAt(moreGameResponse.ListAdData.Count - 1);
            }

            cacheMoreGame = moreGameResponse;

            for (var i = 0; i < listAdItem.Count; i++)
            {
                if (i < cacheMoreGame.ListAdData.Count)
                {
                    var ad = cacheMoreGame.ListAdData[i];
                    listAdItem[i].gameObject.SetActive(true);
                    if (i == 0)
                    {
                        listAdItem[i].SetItem(ad, spriteCoin, this);
                    }
                    else
                    {
                        listAdItem[i].SetItem(ad, spriteCoin, this);
                    }
                }
                else
                {
                    listAdItem[i].gameObject.SetActive(false);
                }
            }
            onLoaded?.Invoke();
        }

        /// <summary>
        /// Builds the query from AdHelper's orientation and OS codes and adds offset or limit only
        /// when they are non-zero. isAdLoading is set before sending and cleared again on each
        /// failure here.
        /// </summary>
        private void GetAd(int offset, int limit)
        {
            try
            {
                var url = new StringBuilder();
                url.Append(pathGetMoreGame);

                url.Append("?orientation=" + AdHelper.GetOrientation().ToString());
                url.Append("&os=" + AdHelper.GetOS().ToString());

                if (offset != 0)
                {
                    url.Append("&offset=" + offset.ToString());
                }
                if (limit != 0)
                {
                    url.Append("&limit=" + limit.ToString());
                }

                isAdLoading = true;
                if (SdkManager.Instance.PrepareRequest(url.ToString(), HTTPMethods.Get, GetAdCallback, out var request))
                {
                    request.Send();
                }
                else
                {
                    isAdLoading = false;
                    onFailedToLoad?.Invoke(400, "Sdk manager is not initialized");
                }
            }
            catch (Exception)
            {
                isAdLoading = false;
                onFailedToLoad?.Invoke(400, "Sdk manager is not initialized");
            }
        }
        
        /// <summary>
        /// A missing response, an empty body or a non-success status first falls back to a fresh
        /// cache and reports an error only if there is none. A positive code in the body is
        /// reported as a failure. On success the time and raw text go to PlayerPrefs before
        /// TakeAdData runs, and a parse failure is reported with the HTTP status code.
        /// </summary>
        private void GetAdCallback(HTTPRequest req, HTTPResponse resp)
        {
            isAdLoading = false;
            if (resp == null)
            {
                if (GetDataFromCache() == false)
                {
                    onFailedToLoad?.Invoke(408, "Request Time-out: Network connection problems");
                }

                return;
            }

            if (resp.IsSuccess)
            {
                if (string.IsNullOrEmpty(resp.DataAsText))
                {
                    if (GetDataFromCache() == false)
                    {
                        onFailedToLoad?.Invoke(408, "Request Time-out: Network connection problems");
                    }

                    return;
                }

                try
                {

                    var result = JsonConvert.DeserializeObject<ServerResponse<MoreGameResponse>>(resp.DataAsText);
                    if (result.code > 0)
                    {
                        onFailedToLoad?.Invoke(result.code, "error = " + result.code);
                        return;
                    }
                    PlayerPrefs.SetString(MOREGAME_CACHE_TIME, DateTime.UtcNow.ToString());
                    PlayerPrefs.SetString(MOREGAME_CACHE, resp.DataAsText);

                    TakeAdData(result.data);
                }
                catch (Exception ex)
                {
                    onFailedToLoad?.Invoke(resp.StatusCode, "Exception " + ex);
                }
            }
            else
            {
                if (GetDataFromCache() == false)
                {
                    onFailedToLoad?.Invoke(resp.StatusCode, resp.Message);
                }
            }
        }
    }

    
}
