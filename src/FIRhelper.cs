using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// Kept across scenes: the settings that came from the remote config (from which level
/// interstitials show, the studio's other games, where the shared online recordings are), the
/// daily limit of rewarded gift videos, and the upload of the player's online recordings to the
/// game server.
/// </summary>
public class FIRhelper : MonoBehaviour
{
    public static FIRhelper Instance;

    /// <summary>
    /// Leaving a game of this level or higher shows an interstitial; the first two levels stay
    /// free of them, as the menu banner waits for two completed levels.
    /// </summary>
    public int levelShowAds = 3;

    /// <summary>
    /// The order in which the rewarded-video networks are tried, each step an index into
    /// AdManager's reward ad ids (AdMob, Unity Ads, a value only, Facebook).
    /// </summary>
    public List<int> listStepShow = new List<int> { 0, 1, 2, 3 };

    /// <summary>
    /// Rewarded gift videos (400 gold, 5 or 2 crystals) a player may watch each day.
    /// </summary>
    public int maxShowGiftRcvCrystal = 5;

    /// <summary>
    /// The studio's other games promoted in the menu instead of the banner; none.
    /// </summary>
    public List<string> listOtherGame = new List<string>();

    /// <summary>
    /// Where the recorded online plays of all players are served, as JSON {key: DataPlayModel}.
    /// They are downloaded at start into the file OnlineManager reads its opponents from.
    /// </summary>
    public string memlinkdataplay = "http://game-server.example:7982/galaxy/dataplay";

    /// <summary>
    /// Where a finished online play is posted.
    /// </summary>
    private const string URL_POST_DATA = "http://game-server.example:7982/galaxy/dataplay";

    private const string KEY_COUNT_GIFT = "countShowGiftRcvCrystal";

    /// <summary>
    /// Only the first instance survives. A copy from a reloaded scene is destroyed at once, so the
    /// other components on its object never wake.
    /// </summary>
    void Awake()
    {
        Singleton<FIRhelper>.Keep(ref Instance, this);
    }

    void Start()
    {
        // The ad manager takes its rewarded-video order from the config and starts loading those
        // videos, so the first button press finds one ready.
        ALLATRO.Sdk.Services.Ads.AdManager.Instance.listStepShow = listStepShow;
        ALLATRO.Sdk.Services.Ads.AdManager.Instance.isLoadedReward();
        if (memlinkdataplay.Length > 0)
        {
            StartCoroutine(LoadDataPlays());
        }
    }

    /// <summary>
    /// Rewarded gift videos left today. The count of videos watched is kept with its date, so it
    /// starts again from 0 on a new day.
    /// </summary>
    public int checkCountShowGiftRcvCrystal()
    {
        return Math.Max(0, maxShowGiftRcvCrystal - GetCountWatchedToday());
    }

    /// <summary>
    /// Counts one more rewarded gift video watched today.
    /// </summary>
    public void subCountShowGiftRcvCrystal()
    {
        PlayerPrefs.SetInt(KEY_COUNT_GIFT, GetCountWatchedToday() + 1);
        PlayerPrefs.SetString(KEY_COUNT_GIFT + "Day", DateTime.Today.ToString("yyyyMMdd"));
    }

    int GetCountWatchedToday()
    {
        if (PlayerPrefs.GetString(KEY_COUNT_GIFT + "Day") != DateTime.Today.ToString("yyyyMMdd"))
        {
            return 0;
        }
        return PlayerPrefs.GetInt(KEY_COUNT_GIFT, 0);
    }

    /// <summary>
    /// Milliseconds of the player's clock, which runs on while the game is paused (timeScale 0).
    /// Only differences between two readings are used.
    /// </summary>
    public static long systemCurrentMiliseconds()
    {
        return (long)(Time.realtimeSinceStartup * 1000.0);
    }

    /// <summary>
    /// Posts the player's online play, so other players can meet it as a recorded opponent. The
    /// scores are read at once (the caller clears them right after); a play with no score is not
    /// sent.
    /// </summary>
    public void postData(DataPlayModel data)
    {
        string socres = data.todatapost();
        if (socres.Length == 0)
        {
            return;
        }
        WWWForm form = new WWWForm();
        form.AddField("idxPlane", data.idxPlane.ToString());
        form.AddField("levelPlane", data.levelPlane.ToString());
        form.AddField("rankPlane", data.rankPlane.ToString());
        form.AddField("mapid", data.mapid.ToString());
        form.AddField("maptype", data.maptype.ToString());
        form.AddField("levelPlay", data.levelPlay.ToString());
        form.AddField("levelPlayer", data.levelPlayer.ToString());
        form.AddField("gold", data.gold.ToString());
        form.AddField("socres", socres);
        StartCoroutine(PostDataPlay(form));
    }

    IEnumerator PostDataPlay(WWWForm form)
    {
        using (WWW www = new WWW(URL_POST_DATA, form))
        {
            yield return www;
            if (www.error != null)
            {
                Debug.Log("FIRhelper: post data play failed: " + www.error);
            }
            else
            {
                Debug.Log("FIRhelper: data play posted");
            }
        }
    }

    /// <summary>
    /// Keeps the downloaded recordings only when they read as recordings, as OnlineManager would
    /// fail on anything else.
    /// </summary>
    IEnumerator LoadDataPlays()
    {
        using (WWW www = new WWW(memlinkdataplay))
        {
            yield return www;
            if (www.error != null)
            {
                Debug.Log("FIRhelper: load data plays failed: " + www.error);
                yield break;
            }
            string text = www.text;
            Dictionary<string, DataPlayModel> plays = null;
            try
            {
                plays = JsonConvert.DeserializeObject<Dictionary<string, DataPlayModel>>(text);
            }
            catch (JsonException e)
            {
                Debug.Log("FIRhelper: data plays unreadable: " + e.Message);
            }
            if (plays == null || plays.Count == 0)
            {
                yield break;
            }
            foreach (DataPlayModel play in plays.Values)
            {
                if (play == null || string.IsNullOrEmpty(play.socres))
                {
                    yield break;
                }
            }
            OnlineManager.getInstance().saveDataPlays(text);
            Debug.Log("FIRhelper: " + plays.Count + " data plays loaded");
        }
    }
}
