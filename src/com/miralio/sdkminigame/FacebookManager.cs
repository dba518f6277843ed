/*
 * Wraps the Facebook Unity SDK for a mini-game: starting and reactivating the SDK, login, reading
 * and posting scores, a friends leaderboard, photo and feed sharing, invites and a fan-page like
 * check. Most public entry points first check that the current access token holds publish_actions.
 * If it does not, they go through FacebookLoginAllPermission, which stores the continuation, logs
 * in with read permissions, waits one real-time second, asks for publish permissions and then runs
 * the continuation. Results go back through public listener fields that callers assign, and each
 * one is invoked only when it is not null. The leaderboard, user id, friend count and avatars are
 * kept in PlayerPrefs and files, so Awake can restore a board for offline use; bestScoreOnFacebook
 * is the score cache shared by the score, leaderboard and best-score paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Facebook.Unity;
using LitJson;
using System.Text;
using BestHTTP;
using ALLATRO.Sdk.Services.PlayerData;

namespace com.miralio.sdkminigame
{
/// <summary>
/// Unity component that holds all Facebook state for the game; other code reaches it through the
/// static instance set in Awake.
/// </summary>
public class FacebookManager : MonoBehaviour {
	private List<System.Object> scoresList = null;
    /// <summary>
    /// Assigned in Awake, so if several instances exist the one whose Awake ran last is the one
    /// kept here.
    /// </summary>
    public static FacebookManager instance = null;

    /// <summary>
    /// Requested by FacebookLoginPublish; the entry points test for this same permission name to
    /// decide whether a login round is needed.
    /// </summary>
    private static string[] publishPermissions = { "publish_actions" };

    /// <summary>
    /// Set by FacebookLoginReadPermission and called by HandleLoginRead4cb with 1 on a clean login
    /// and 0 on cancel, error or null.
    /// </summary>
    CBlogin _onlogin;
    /// <summary>
    /// Continuation for the read-then-publish login chain; each FacebookLoginAllPermission call
    /// overwrites it, so only the most recent pending action runs after login.
    /// </summary>
    Action _actionCb;
    GameObject _actionCbAchie;
    FacebookDelegate<IGraphResult> _delegateCb;

    public OnFBListener login_done;
    public OnFBListener login_cancel;
    public OnFBErrorListener login_error;

    public OnFBListener invite_done;
    public OnFBListener invite_cancel;
    public OnFBErrorListener invite_error;

    public OnFBListener invite_random_done;
    public OnFBListener invite_random_cancel;
    public OnFBErrorListener invite_random_error;
    public OnFBLeaderBoardListener invite_random_return_list_friends_random;

    public OnFBListener feedshare_done;
    public OnFBListener feedshare_cancel;
    public OnFBErrorListener feedshare_error;

    public OnFBListener leaderboard_cancel;
    public OnFBErrorListener leaderboard_error;
    public OnFBLeaderBoardListener leaderboard_done;

    public OnFBListener shareScreenshot_done;
    public OnFBErrorListener shareScreenshot_error;

    public OnFBReturnIntListener getBestScore_return;
    public OnFBErrorListener getBestScore_error;

    public OnFBListener like_done;
    public OnFBListener like_error;
    public OnFBListener like_not_done;

    /// <summary>
    /// -1 means no score has been fetched yet. GetScore treats any value of 0 or more as cached,
    /// but GetBestScoreOnFacebook needs a value above 0, so a cached 0 is fetched again there.
    /// </summary>
    private int bestScoreOnFacebook = -1;


    /// <summary>
    /// Ranked board shared by the leaderboard request, the offline save/load and the rank and
    /// neighbour queries; it is sorted by score, highest first, once a fetch completes.
    /// </summary>
    private List<UserLeaderBoard> listUserInLeaderBoard = new List<UserLeaderBoard>();
    /// <summary>
    /// Filled by the GetAvatar coroutines; entries are added in download order, not in friend-list
    /// order.
    /// </summary>
    private List<UserLeaderBoard> listUserInviteRandom = new List<UserLeaderBoard>();

    /// <summary>
    /// Loaded from PlayerPrefs in Awake and replaced after a publish login and after the user-info
    /// request; rank and neighbour queries match entries against it.
    /// </summary>
    public string idUserAccessToken = string.Empty;
    private string userName = string.Empty;
    private string firstName = string.Empty;

    private Texture2D avatarUser = null;
    public Sprite avatarDefault = null;
    /// <summary>
    /// Side length used for the player's avatar sprite and for sprites rebuilt from saved avatar
    /// files.
    /// </summary>
    private int avatarSize = 128;

    /// <summary>
    /// Caps how many entries SaveLeaderBoard writes; GetCurrentRank also stops scanning once it has
    /// examined this index.
    /// </summary>
    private int numOfLBOffline = 10;

    //key save
    private string PLAYER_PREFS_TOP10 = "top10";
    /// <summary>
    /// PlayerPrefs key for the last known Facebook user id, so the player can be found on the
    /// offline board before any login.
    /// </summary>
    private string PLAYER_PREFS_USERID_ACCESSTOKEN = "useridaccesstoken";
    /// <summary>
    /// PlayerPrefs key for the friend total saved from the user-info summary; GetListInviteRandom_
    /// reads it.
    /// </summary>
    private string PLAYER_PREFS_NUM_OF_FRIENDS = "numoffriends";

    /// <summary>
    /// Runs before any network call, so GetLeaderBoard can return the saved offline board right
    /// away; SDK init is only started when it has not already been done.
    /// </summary>
    void Awake()
    {
        instance = this;
        if (!FB.IsInitialized)
        {
            // SetInit runs when initialization finishes; OnHideUnity is called when the SDK shows
            // or hides its own UI over the game.
            FB.Init(SetInit,OnHideUnity);
        }
        LoadLeaderBoard();
        idUserAccessToken = LoadUserIDAccessToken();

    }


    /// <summary>
    /// Logs an app activation event once the SDK is ready.
    /// </summary>
    void SetInit()
    {
        FB.ActivateApp();
    }
    /// <summary>
    /// Freezes game time while SDK UI covers the game and restores normal speed when the game is
    /// shown again.
    /// </summary>
    void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }


    /// <summary>
    /// On resume (pauseStatus false), logs another activation if the SDK is ready, or tries to
    /// initialize it again if an earlier init had not completed.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            if (FB.IsInitialized)
            {
                Debug.Log("FB ActivateApp");
                FB.ActivateApp();
            }
            else
            {
                FB.Init(SetInit, OnHideUnity);
            }
        }
    }


    #region Facebook Login

    /// <summary>
    /// Read-only login that reports through an int callback instead of the listener fields. If the
    /// SDK is not ready it reports 0 at once and starts initialization, so a later call can
    /// succeed.
    /// </summary>
    public void FacebookLoginReadPermission(CBlogin cb)
    {
        Debug.Log("fb: FacebookLoginReadPermission");
        if (FB.IsInitialized)
        {
            _onlogin = cb;
            FB.LogInWithReadPermissions(new List<string> { "public_profile", "email" }, HandleLoginRead4cb);
        }
        else
        {
            if (cb != null) cb(0);
            Debug.Log("fb: FacebookLoginAllPermission Not Initialized");
            FB.Init(SetInit, OnHideUnity);
        }
    }


    /// <summary>
    /// Maps the login outcome to the stored callback: cancel, null and error each give 0, and only
    /// a result with no error gives 1.
    /// </summary>
    void HandleLoginRead4cb(ILoginResult result)
    {
        Debug.Log("fb: HandleLoginRead4cb");
        if (result.Cancelled)
        {
            Debug.Log("fb: HandleLoginRead4cb Cancelled");
            if (_onlogin != null) _onlogin(0);
            return;
        }
        else if (result == null)
        {
            Debug.Log("fb: HandleLoginRead result null");
            if (_onlogin != null) _onlogin(0);
        }
        else if (!String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("fb: HandleLoginRead result.Error=" + result.Error);
            if (_onlogin != null) _onlogin(0);
        }
        else
        {
            Debug.Log("fb: ok");
            if (_onlogin != null)
            {
                Debug.Log("fb: ok1");
                _onlogin(1);
            }
        }
    }

    /// <summary>
    /// Start of the login chain used by every publish-gated entry point. On success the stored
    /// actionCb runs from HandleLoginPublish; if the SDK is not ready, login_error fires and
    /// initialization is started instead.
    /// </summary>
    void FacebookLoginAllPermission(Action actionCb)
    {
        if (FB.IsInitialized)
        {
            _actionCb = actionCb;           
            FB.LogInWithReadPermissions(new List<string> { "public_profile", "email" }, HandleLoginRead);

            return;
        }
        else
        {
            if (login_error != null) login_error("Login Failed!");
            // Init FB SDK
            FB.Init(SetInit, OnHideUnity);
        }
    }

    /// <summary>
    /// After a successful read login, asks for the user's id and name and, without waiting for that
    /// reply, starts the delayed publish-permission login.
    /// </summary>
    void HandleLoginRead(ILoginResult result)
    {
        if (result.Cancelled)
        {
            // Login Failed !
            if (login_cancel != null) login_cancel();
            return;
        }
        else if (result == null)
        {
            if (login_error != null) login_error("Login Failed!");
        }
        else if (!String.IsNullOrEmpty(result.Error))
        {
            if (login_error != null) login_error("Login Failed!");
        }
        else
        {
            // The reply goes to getinfofbwhenclickinfo; nothing later in the chain depends on it
            // having arrived.
            FB.API("/me?fields=id,name", HttpMethod.GET, getinfofbwhenclickinfo);
            StartCoroutine(DelayLogin());
        }
    }

    /// <summary>
    /// Parses the raw /me reply, stores id and name in ParaSocial, passes them to NProfileManager
    /// and, when an id came back and the player data has no userid yet, also caches them in
    /// PlayerPrefs.
    /// </summary>
    public void getinfofbwhenclickinfo(IGraphResult result)
    {
        Debug.Log("login4online getinfofbwhenclickinfo 1");
        if (result.Error != null)
        {
            Debug.Log("login4online getinfofbwhenclickinfo 2");
        }
        else if (!FB.IsLoggedIn)
        {
            Debug.Log("login4online getinfofbwhenclickinfo 3");
        }
        else
        {
            Debug.Log("login4online getinfofbwhenclickinfo 4");
            JsonReader reader = new JsonReader(result.RawResult);
            Dictionary<string, object> dict = JsonMapper.ToObject<Dictionary<string, object>>(reader);
            if (dict != null)
            {
                bool isSendInfo = false;
                // user info
                if (dict.ContainsKey("id"))
                {
                    isSendInfo = true;
                    ParaSocial.id_fb = dict["id"] == null ? string.Empty : dict["id"].ToString();
                }
                if (dict.ContainsKey("name"))
                {
                    ParaSocial.name_player = dict["name"] == null ? string.Empty : dict["name"].ToString();
                }
                // Called whenever the reply parses, even if id or name were missing, in which case
                // ParaSocial keeps its earlier values.
                NProfileManager.SetFacebookUser(ParaSocial.id_fb, ParaSocial.name_player);
                if (isSendInfo && PlayerDataManager.Instance.mPlayer.userid.Length == 0)
                {
                    PlayerPrefs.SetString("fb_id", ParaSocial.id_fb);
                    PlayerPrefs.SetString("fb_name", ParaSocial.name_player);
                }
                // The panel label update is best effort; any exception it throws is swallowed so
                // the login flow continues.
                try
                {
                    if (PanelInfo.instance != null)
                    {
                        PanelInfo.instance.namePlayer.text = ParaSocial.name_player;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }


    /// <summary>
    /// Waits one second of real time before asking for publish permissions; real time is used
    /// because OnHideUnity may have set Time.timeScale to 0 while SDK UI was showing.
    /// </summary>
    IEnumerator DelayLogin()
    {
        yield return StartCoroutine(WaitForRealSeconds(1f));
        FacebookLoginPublish();
    }


    /// <summary>
    /// Polls Time.realtimeSinceStartup, which ignores timeScale; for example, with start at 10.0
    /// and time 1, it yields every frame until the clock reaches 11.0.
    /// </summary>
    IEnumerator WaitForRealSeconds(float time)
    {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + time)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Second step of the login chain, asking for publish_actions; a missing SDK reports
    /// login_error and restarts initialization.
    /// </summary>
    void FacebookLoginPublish()
    {
        if (FB.IsInitialized)
        {
            FB.LogInWithPublishPermissions(publishPermissions, HandleLoginPublish);
        }
        else
        {
            if (login_error != null) login_error("Login Failed! ");
            // Init FB SDK
            FB.Init(SetInit, OnHideUnity);
        }
    }

    /// <summary>
    /// On success, runs the stored continuation and then refreshes the user profile, avatar and
    /// friend count through GetUserInfor.
    /// </summary>
    void HandleLoginPublish(ILoginResult result)
    {
        if (result.Cancelled)
        {
            // Login Failed !
            if (login_cancel != null) login_cancel();

            return;
        }
        else if (result == null)
        {
            if (login_error != null) login_error("Login Failed!");

        }
        else if (!String.IsNullOrEmpty(result.Error))
        {
            if (login_error != null) login_error("Login Failed!");
        }
        else
        {
            // The signed-in player's id before the action, which may rank the player on the board.
            idUserAccessToken = AccessToken.CurrentAccessToken.UserId;
            // Only reached through the chain started by FacebookLoginAllPermission, which always
            // stores a continuation before logging in.
            _actionCb();
            GetUserInfor();
        }
    }

    /// <summary>
    /// A login round is needed when the user is logged out, has no token, or has a token without
    /// publish_actions; otherwise login_done fires at once.
    /// </summary>
    public void LoginAllPermission()
    {
        if (!FB.IsLoggedIn || AccessToken.CurrentAccessToken == null || !AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
        {
            //login
            FacebookLoginAllPermission(LoginDone);
        }
        else
        {
            //logged
            LoginDone();
        }
    }

    private void LoginDone()
    {
        if (login_done != null) login_done();

    }

    #endregion

    #region Facebook App Score

    /// <summary>
    /// Unlike the other entry points, this checks only the token and its permission, not
    /// FB.IsLoggedIn.
    /// </summary>
    public void GetBestScore()
    {
        if (AccessToken.CurrentAccessToken == null || !AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
        {
            //login
            FacebookLoginAllPermission(GetBestScore2);
        }
        else
        {
            //logged
            GetBestScore2();
        }
    }

    private void GetBestScore2()
    {
        // Reads the app-scoped score entries for the current user; GetBestScore_ reduces them to
        // one number.
        FB.API("/me/scores", HttpMethod.GET, GetBestScore_);
    }

    /// <summary>
    /// Cancel, null and error all report the same failure text; on success UtilFacebook.ParseScores
    /// supplies the value that is cached and passed to getBestScore_return.
    /// </summary>
    private void GetBestScore_(IGraphResult result)
    {
        if (result.Cancelled)
        {
            if (getBestScore_error != null) getBestScore_error("GetBestScore Failed!");
            return;
        }
        else if (result == null)
        {
            if (getBestScore_error != null) getBestScore_error("GetBestScore Failed!");
        }
        else if (!String.IsNullOrEmpty(result.Error))
        {
            if (getBestScore_error != null) getBestScore_error("GetBestScore Failed!");
        }
        else
        {
            bestScoreOnFacebook = UtilFacebook.ParseScores(result);

            if (getBestScore_return != null) getBestScore_return(bestScoreOnFacebook);
        }
    }


    /// <summary>
    /// Does nothing, and prompts no login, unless the user is already logged in with
    /// publish_actions.
    /// </summary>
    public void UpdateScore()
    {
        if (FB.IsLoggedIn && AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
        {
            GetScore();
        }
    }

    /// <summary>
    /// With a cached best, posts only if the new score is higher and then reports. For example,
    /// cache 50 and newScore 70 posts and reports 70, while newScore 40 returns without reporting.
    /// With no cache, the score is fetched first.
    /// </summary>
    private void GetScore()
    {
        if (bestScoreOnFacebook >= 0)
        {
            if (SDKManager.instance.newScore <= bestScoreOnFacebook)
            {
                return;
            }
            SetScore();
            if (getBestScore_return != null) getBestScore_return(bestScoreOnFacebook);
            return;
        }
        FB.API("/me/scores", HttpMethod.GET, GetScore_);
    }

    /// <summary>
    /// Takes whatever ParseScores returns as the best score, posts the new score if it is higher,
    /// and reports the resulting best.
    /// </summary>
    private void GetScore_(IGraphResult result)
    {
        bestScoreOnFacebook = UtilFacebook.ParseScores(result);
        if (SDKManager.instance.newScore > bestScoreOnFacebook)
        {
            SetScore();
        }
        if (getBestScore_return != null) getBestScore_return(bestScoreOnFacebook);
    }

    /// <summary>
    /// Raises the cache to newScore before posting; no callback is passed, so the outcome of the
    /// POST is not reported anywhere.
    /// </summary>
    private void SetScore()
    {
        bestScoreOnFacebook = SDKManager.instance.newScore;
        var myScores = new Dictionary<string, string>()
        {
           {"score", SDKManager.instance.newScore.ToString()}
        };
        FB.API("/me/scores", HttpMethod.POST, null, myScores);

    }

    #endregion

    #region Facebook App Leaderboard

    /// <summary>
    /// Publish-gated entry for fetching the friends leaderboard, which finishes in
    /// SetInfoLeaderboard.
    /// </summary>
    public void Leaderboard()
    {
        if (!FB.IsLoggedIn || AccessToken.CurrentAccessToken == null || !AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
        {
            //login
            FacebookLoginAllPermission(LeaderboardCallBack);
        }
        else
        {
            //logged
            LeaderboardCallBack();
        }
    }

    private void LeaderboardCallBack()
    {
        // Asks for score entries with their users, limited by limitLeaderBoard; for example, a
        // limit of 10 puts user.limit(10) in the query.
        FB.API("/app/scores?fields=score,user.limit(" + SDKManager.instance.limitLeaderBoard + ")", HttpMethod.GET, SetInfoLeaderboard);
    }

    /// <summary>
    /// Requests one avatar per score entry and builds the leaderboard inside those callbacks, so
    /// the list fills in the order the pictures arrive, not in score order. It is finished, sorted,
    /// saved and reported when its size reaches the number of entries with a user returned or
    /// limitLeaderBoard; with no such entry it is saved and reported empty at once.
    /// </summary>
    void SetInfoLeaderboard(IGraphResult result)
    {
        // On null or error the listener gets the message and the previous board, cached or loaded,
        // is left untouched.
        if (result == null)
        {
            if (leaderboard_error != null) leaderboard_error("result null");
            return;
        }
        else if (!String.IsNullOrEmpty(result.Error))
        {
            if (leaderboard_error != null) leaderboard_error(result.Error);
            return;
        }


        // Cleared before the reply is read, so the board is rebuilt only from entries in this
        // reply that include a user.
        listUserInLeaderBoard.Clear();
        List<System.Object> scoresList = ((List<System.Object>)result.ResultDictionary["data"]).FindAll(s => ((Dictionary<string, object>)s).ContainsKey("user"));
        // An empty reply saves an empty string over the offline board and reports an empty list.
        if (scoresList.Count == 0)
        {
            SaveLeaderBoard();
            if (leaderboard_done != null) leaderboard_done(listUserInLeaderBoard);
            return;
        }
        // Shared by every picture callback below; it becomes true once any callback finds the
        // current user's entry.
        bool isHaveThisUserId = false;
        foreach (System.Object score in scoresList)
        {
            var entry = (Dictionary<string, object>)score;
            if (entry.ContainsKey("user"))
            {
                var user = (Dictionary<string, object>)entry["user"];
                Sprite ava = new Sprite();
                // One picture request per entry; the callbacks fill the board, and every check
                // below runs inside each of them.
                FB.API(UtilFacebook.GetPictureURL(user["id"].ToString(), 128, 128), HttpMethod.GET, delegate (IGraphResult pictureResult)
                {
                    // When the picture fails, the entry is still added, only without a sprite.
                    if (pictureResult.Error != null)
                    {
                        listUserInLeaderBoard.Add(new UserLeaderBoard(user["id"].ToString(), user["name"].ToString(), int.Parse(entry["score"].ToString())));

                    }
                    else
                    {

                        // Crops a 128×128 region from the lower-left corner of the returned
                        // texture.
                        ava = Sprite.Create(pictureResult.Texture, new Rect(0, 0, 128, 128), new Vector2(0, 0));
                        listUserInLeaderBoard.Add(new UserLeaderBoard(user["id"].ToString(), user["name"].ToString(), int.Parse(entry["score"].ToString()), ava));
                    }

                    // Compares against the live token's user id, not the cached idUserAccessToken.
                    if (AccessToken.CurrentAccessToken.UserId.ToString().Equals(user["id"].ToString()))
                    {
                        //thang nay la thang choi.

                        isHaveThisUserId = true;
                        // The entry just added in this callback is the last element, so its score
                        // is the player's current best on Facebook; it is cached and reported.
                        bestScoreOnFacebook = listUserInLeaderBoard[listUserInLeaderBoard.Count - 1].score;
                        if (getBestScore_return != null) getBestScore_return(bestScoreOnFacebook);

                        // A better local score replaces the entry's score and is posted, so the
                        // board shows the new best.
                        if (SDKManager.instance.newScore > bestScoreOnFacebook)
                        {
                            listUserInLeaderBoard[listUserInLeaderBoard.Count - 1].score = SDKManager.instance.newScore;
                            SetScore();
                        }
                    }


                    // Finishes once the board holds as many entries as the reply had users, or
                    // reaches limitLeaderBoard. For example, 7 entries with a limit of 10 finish
                    // on the seventh picture callback.
                    if (listUserInLeaderBoard.Count == scoresList.Count || listUserInLeaderBoard.Count == SDKManager.instance.limitLeaderBoard)
                    {

                        // Sorts by score, highest first.
                        listUserInLeaderBoard.Sort(delegate (UserLeaderBoard x, UserLeaderBoard y)
                        {
                            return y.score.CompareTo(x.score);
                        });

                        // When the player was not in the reply, the player is added using
                        // newScore. If newScore is at least the lowest shown score, the lowest
                        // entry is replaced: scores 90, 60, 30 with newScore 40 become 90, 60, 40
                        // and the score is posted. Otherwise the player is appended, so newScore
                        // 20 gives 90, 60, 30, 20, and UpdateScore runs.
                        if (!isHaveThisUserId)
                        {
                            // ko phai thang choi`

                            if (SDKManager.instance.newScore >= listUserInLeaderBoard[listUserInLeaderBoard.Count - 1].score)
                            {
                                listUserInLeaderBoard.RemoveAt(listUserInLeaderBoard.Count - 1);
                                // Uses userName and avatarUser filled earlier by
                                // GetUserInforCallBack_ and LoadAvatar, so those must have
                                // completed for the player row to carry a name and picture.
                                listUserInLeaderBoard.Add(new UserLeaderBoard(idUserAccessToken, userName, SDKManager.instance.newScore,
                                            Sprite.Create(avatarUser, new Rect(0, 0, avatarSize, avatarSize), Vector2.zero)));
                                listUserInLeaderBoard.Sort(delegate (UserLeaderBoard x, UserLeaderBoard y)
                                {
                                    return y.score.CompareTo(x.score);
                                });
                                SetScore();
                            }
                            else
                            {
                                listUserInLeaderBoard.Add(new UserLeaderBoard(idUserAccessToken, userName, SDKManager.instance.newScore,
                                            Sprite.Create(avatarUser, new Rect(0, 0, avatarSize, avatarSize), Vector2.zero)));
                                UpdateScore();
                            }

                        }

                        // Saves the finished board, with its avatars, for offline use before
                        // notifying the listener.
                        SaveLeaderBoard();

                        if (leaderboard_done != null)
                        {
                            leaderboard_done(listUserInLeaderBoard);
                        }
                    }
                });
            }
        }
    }

    /// <summary>
    /// Raises the player's stored score if newScore is higher, re-sorts, and returns the player's
    /// 1-based position, or 0 if the player is not found. For example, 100, 80, 50 with the player
    /// at 50 and newScore 90 becomes 100, 90, 80 and returns 2.
    /// </summary>
    public int GetCurrentRank(int newScore)
    {
        for (int i = 0; i < listUserInLeaderBoard.Count; i++)
        {
            if (listUserInLeaderBoard[i].id.Equals(idUserAccessToken) && newScore > listUserInLeaderBoard[i].score)
            {
                listUserInLeaderBoard[i].score = newScore;
                break;
            }
            // Stops after examining index numOfLBOffline, so at most numOfLBOffline + 1 entries
            // are checked in each loop.
            if (i == numOfLBOffline) break;
        }
        listUserInLeaderBoard.Sort(delegate (UserLeaderBoard x, UserLeaderBoard y)
        {
            return y.score.CompareTo(x.score);
        });

        for (int i = 0; i < listUserInLeaderBoard.Count; i++)
        {
            if (idUserAccessToken.Equals(listUserInLeaderBoard[i].id))
            {
                return i + 1;
            }
            if (i == numOfLBOffline) break;
        }
        return 0;
    }

    #endregion

    #region Facebook Share Screenshot

    /// <summary>
    /// Publish-gated entry for uploading the prepared screenshot.
    /// </summary>
    public void ShareFacebookScreenshot()
    {
        if (!FB.IsLoggedIn || AccessToken.CurrentAccessToken == null || !AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
        {
            //kiem tra neu chua login
            FacebookLoginAllPermission(ShareFacebookCallBack);
        }
        else
        {
            //da login
            ShareFacebookCallBack();
        }
    }

    private void ShareFacebookCallBack()
    {
        // Builds a multipart form with the image bytes from SDKManager and the caption in the name
        // field, then posts it to the user's photos.
        var wwwForm = new WWWForm();
        wwwForm.AddBinaryData("image", SDKManager.instance.binaryImageNearest, "barcrawling.png");
        wwwForm.AddField("name", SDKManager.instance.shareFBCaption);

        FB.API("me/photos", HttpMethod.POST, HandleShareScreenshot, wwwForm);

    }

    /// <summary>
    /// Reports null or error through shareScreenshot_error; any other result counts as done.
    /// </summary>
    void HandleShareScreenshot(IGraphResult result)
    {

        if (result == null)
        {
            if (shareScreenshot_error != null) shareScreenshot_error("result null");
            return;

        }
        else if (!String.IsNullOrEmpty(result.Error))
        {
            if (shareScreenshot_error != null) shareScreenshot_error(result.Error);
            return;
        }
        if (shareScreenshot_done != null) shareScreenshot_done();
    }

    #endregion

    #region Facebook Invite Friends

    /// <summary>
    /// Publish-gated entry for a general app invite.
    /// </summary>
    public void InviteFriends()
    {
        if (!FB.IsLoggedIn || AccessToken.CurrentAccessToken == null || !AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
        {
            //kiem tra neu chua login
            FacebookLoginAllPermission(Invite_);
        }
        else
        {
            //da login
            Invite_();
        }
    }

    private void Invite_()
    {
        // Passes no recipient ids, unlike InviteRandom, and uses nameGame as the request title.
        FB.AppRequest(SDKManager.instance.messageInvite, null, null, null, null, null, SDKManager.instance.nameGame, callBackInvite);
    }

    /// <summary>
    /// Error takes precedence over cancel; a null result reports its own error text.
    /// </summary>
    void callBackInvite(IAppRequestResult result)
    {
        if (result != null)
        {
            if (!String.IsNullOrEmpty(result.Error))
            {
                if (invite_error != null) invite_error("Error \n Please check your connection!");
                return;
            }
            else if (!result.Cancelled)
            {
                if (invite_done != null) invite_done();
            }
            else
            {
                if (invite_cancel != null) invite_cancel();
            }
        }
        else
        {
            if (invite_error != null) invite_error("result null");
        }
    }

    #endregion

    #region Facebook Invite Random Friend

    /// <summary>
    /// Publish-gated entry that builds a random list of invitable friends.
    /// </summary>
    public void GetListInviteRandom()
    {
        if (!FB.IsLoggedIn || AccessToken.CurrentAccessToken == null || !AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
        {
            //kiem tra neu chua login
            FacebookLoginAllPermission(GetListInviteRandom_);
        }
        else
        {
            //da login
            GetListInviteRandom_();
        }
    }

    /// <summary>
    /// Uses the friend total saved by GetUserInforCallBack_; 0 or no saved value reports an error.
    /// Below 250 friends it asks for that many, otherwise for 20, so 120 gives limit=120 and 400
    /// gives limit=20.
    /// </summary>
    private void GetListInviteRandom_()
    {
        int numOfFriends = LoadNumOfFriends();
        if (numOfFriends <= 0)
        {
            if (invite_random_error != null) invite_random_error("Friends cannot found!");
            return;
        }
        else if (numOfFriends < 250)
        {
            FB.API("me/invitable_friends?fields=id,name,picture.width(128).height(128)&limit=" + numOfFriends, HttpMethod.GET, GetListInviteRandomCallBack);
        }
        else
        {
            FB.API("me/invitable_friends?fields=id,name,picture.width(128).height(128)&limit=" + 20, HttpMethod.GET, GetListInviteRandomCallBack);
        }
    }

    void GetListInviteRandomCallBack(IGraphResult result)
    {
        if (result == null)
        {
            if (invite_random_error != null) invite_random_error("result null");
            return;

        }
        else if (!String.IsNullOrEmpty(result.Error))
        {
            if (invite_random_error != null) invite_random_error("result.Error");
            return;
        }

        JsonReader reader = new JsonReader(result.RawResult);
        Dictionary<string, object> dict = JsonMapper.ToObject<Dictionary<string, object>>(reader);

        listUserInviteRandom.Clear();
        List<System.Object> friendsList = (List<System.Object>)result.ResultDictionary["data"];
        // Picks a random start so a different stretch of the list is used each time. Unity's
        // integer Random.Range excludes its upper bound, so 30 friends with a limit of 8 start at
        // 0 to 21, and at least 9 friends get an avatar download.
        int intRan = 0;
        if (friendsList.Count > SDKManager.instance.limitFriendInviteRandom)
        {
            intRan = UnityEngine.Random.Range(0, friendsList.Count - SDKManager.instance.limitFriendInviteRandom);
        }
        for (int i = intRan; i < friendsList.Count; i++)
        {
            var entry = (Dictionary<string, object>)friendsList[i];
            // Entries without a name are skipped and start no download.
            if (entry.ContainsKey("name"))
            {
                string id = entry["id"].ToString();
                string name = entry["name"].ToString();
                string urlAvatar = string.Empty;
                var picture = entry["picture"] as Dictionary<string, object>;
                if (picture.ContainsKey("data"))
                {
                    var data = picture["data"] as Dictionary<string, object>;
                    if (data.ContainsKey("url"))
                    {
                        urlAvatar = data["url"].ToString();
                    }
                }
                // Passes the full reply size as the expected total that GetAvatar compares
                // against.
                StartCoroutine(GetAvatar(id, name, urlAvatar, friendsList.Count));
            }
        }
    }

    /// <summary>
    /// Downloads one friend avatar and adds the friend to listUserInviteRandom, using avatarDefault
    /// when the download fails.
    /// </summary>
    IEnumerator GetAvatar(string id, string name, string urlAvatar, int numOfListFriendsResponse)
    {
        WWW www = new WWW(urlAvatar);
        yield return www;
        if (www.error != null)
        {
            listUserInviteRandom.Add(new UserLeaderBoard(id, name, avatarDefault));
        }
        else
        {
            Sprite ava = new Sprite();
            // Crops at most 128×128 from the lower-left corner; a narrower image uses its width
            // for both sides, so a 100-wide texture gives a 100×100 sprite.
            if (www.texture.width >= 128)
            {
                ava = Sprite.Create(www.texture, new Rect(0, 0, 128, 128), new Vector2(0, 0));
            }
            else
            {
                ava = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.width), new Vector2(0, 0));
            }

            listUserInviteRandom.Add(new UserLeaderBoard(id, name, ava));
        }
        // Releases the download's resources once the sprite has been built.
        www.Dispose();

        // Reports the list when its size matches the reply size or the invite limit; downloads
        // finish in any order, so the last one to finish triggers it.
        if (listUserInviteRandom.Count == numOfListFriendsResponse || listUserInviteRandom.Count == SDKManager.instance.limitFriendInviteRandom)
        {
            if (invite_random_return_list_friends_random != null) invite_random_return_list_friends_random(listUserInviteRandom);
        }

    }


    /// <summary>
    /// A null or empty id list reports an error and opens no dialog.
    /// </summary>
    public void InviteRandom(List<string> listId)
    {
        if (listId == null || listId.Count <= 0)
        {
            if (invite_random_error != null) invite_random_error("List invite null!");
            return;
        }
        FB.AppRequest(SDKManager.instance.messageInvite, listId, null, null, null, null, SDKManager.instance.nameGame, callBackInviteRandom);
    }

    /// <summary>
    /// Same outcome mapping as callBackInvite, reported through the invite_random listeners.
    /// </summary>
    void callBackInviteRandom(IAppRequestResult result)
    {
        if (result != null)
        {
            if (!String.IsNullOrEmpty(result.Error))
            {
                if (invite_random_error != null) invite_random_error("Error \n Please check your connection!");
                return;
            }
            else if (!result.Cancelled)
            {
                if (invite_random_done != null) invite_random_done();
            }
            else
            {
                if (invite_random_cancel != null) invite_random_cancel();
            }
        }
        else
        {
            if (invite_random_error != null) invite_random_error("result null");
        }
    }
    #endregion

    #region Facebook Feed Share

    /// <summary>
    /// Publish-gated entry for posting a feed story.
    /// </summary>
    public void FeedShareParameter()
    {
        if (!FB.IsLoggedIn || AccessToken.CurrentAccessToken == null || !AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
        {
            //kiem tra neu chua login
            FacebookLoginAllPermission(_FeedShare);
        }
        else
        {
            //da login
            _FeedShare();
        }
    }

    /// <summary>
    /// Both branches share the store link built from Application.identifier; the picture is
    /// attached only when feedShareImageUrl is set.
    /// </summary>
    private void _FeedShare()
    {
        Uri link;
        if (string.IsNullOrEmpty(SDKManager.instance.feedShareImageUrl))
        {
            link = new Uri("https://play.google.com/store/apps/details?id=" + Application.identifier);

            FB.FeedShare(
            toId: string.Empty,
            link: link,
            name: SDKManager.instance.nameGame,
            caption: SDKManager.instance.feedShareCaption,
            description: SDKManager.instance.feedShareDes,
            picture: null,
            mediaSource: string.Empty,
            callback: HandleFeedShare
            );
        }
        else
        {
            link = new Uri("https://play.google.com/store/apps/details?id=" + Application.identifier);

            FB.FeedShare(
            toId: string.Empty,
            link: link,
            name: SDKManager.instance.nameGame,
            caption: SDKManager.instance.feedShareCaption,
            description: SDKManager.instance.feedShareDes,
            picture: new Uri(SDKManager.instance.feedShareImageUrl),
            mediaSource: string.Empty,
            callback: HandleFeedShare
            );
        }
    }

    /// <summary>
    /// Checks in order: null, error, not cancelled (done), then cancelled.
    /// </summary>
    void HandleFeedShare(IShareResult result)
    {
        if (result == null)
        {
            if (feedshare_error != null) feedshare_error("result null");
            return;
        }
        else if (!String.IsNullOrEmpty(result.Error))
        {
            if (feedshare_error != null) feedshare_error(result.Error);
            return;
        }
        else if (!result.Cancelled)
        {
            if (feedshare_done != null) feedshare_done();
            return;
        }
        else
        {
            if (feedshare_cancel != null) feedshare_cancel();
            return;
        }
    }
    #endregion

    #region Facebook Get User Info

    /// <summary>
    /// Requests the profile; the reply is handled in GetUserInforCallBack_.
    /// </summary>
    public void GetUserInfor()
    {
        GetUserInforCallBack();
    }

    void GetUserInforCallBack()
    {
        // friends.limit(0) returns the friends summary with its total count but no friend records.
        FB.API("/me?fields=id,name,age_range,email,gender,timezone,first_name,friends.limit(0)", HttpMethod.GET, GetUserInforCallBack_);
    }

    /// <summary>
    /// Loads the avatar and saves the token's user id before the result is checked, so both happen
    /// even if the profile request failed.
    /// </summary>
    void GetUserInforCallBack_(IGraphResult result)
    {
        // Load Avatar
        LoadAvatar();

        idUserAccessToken = AccessToken.CurrentAccessToken.UserId;
        SaveUserIDAccessToken();

        if (result == null)
        {
            return;
        }
        else if (!String.IsNullOrEmpty(result.Error))
        {
            return;
        }

        JsonReader reader = new JsonReader(result.RawResult);
        Dictionary<string, object> dict = JsonMapper.ToObject<Dictionary<string, object>>(reader);

        // Collects the profile fields; name and first name are also kept in fields for GetUserName
        // and GetFirstName.
        MemberInfor memberInfor = new MemberInfor();
        if (dict != null)
        {

            // user info
            if (dict.ContainsKey("id"))
            {
                memberInfor.ProvideId = dict["id"] == null ? string.Empty : dict["id"].ToString();
            }
            if (dict.ContainsKey("email"))
            {
                memberInfor.Email = dict["email"] == null ? string.Empty : dict["email"].ToString();
            }
            if (dict.ContainsKey("name"))
            {
                memberInfor.Name = dict["name"] == null ? string.Empty : dict["name"].ToString();
                userName = memberInfor.Name;
            }
            if (dict.ContainsKey("gender"))
            {
                memberInfor.Gender = dict["gender"] == null ? string.Empty : dict["gender"].ToString();
            }
            if (dict.ContainsKey("timezone"))
            {
                memberInfor.TimeZone = dict["timezone"] == null ? string.Empty : dict["timezone"].ToString();
            }
            if (dict.ContainsKey("first_name"))
            {
                firstName = dict["first_name"] == null ? string.Empty : dict["first_name"].ToString();
            }
            // OS and device id come from local helpers, not from the Facebook reply.
            memberInfor.UserOS = (byte)UtilSDK.CheckOS();
            memberInfor.DeviceId = Constants.GetAndroidID();
            memberInfor.Provide = "facebook";

            // Joined as "min-max", with a missing bound left empty; for example, only min 21 gives
            // "21-".
            if (dict.ContainsKey("age_range") && dict["age_range"] != null)
            {
                var ageRange = dict["age_range"] as Dictionary<string, object>;
                string minAge = "";
                string maxAge = "";
                if (ageRange.ContainsKey("min"))
                {
                    minAge = ageRange["min"] == null ? string.Empty : ageRange["min"].ToString();
                }
                if (ageRange.ContainsKey("max"))
                {
                    maxAge = ageRange["max"] == null ? string.Empty : ageRange["max"].ToString();
                }
                memberInfor.AgeRange = minAge + "-" + maxAge;
            }

            // Saves total_count from the friends summary so GetListInviteRandom_ knows how many
            // friends to ask for.
            if (dict.ContainsKey("friends"))
            {
                var friends = dict["friends"] as Dictionary<string, object>;
                if (friends.ContainsKey("summary"))
                {
                    var summary = friends["summary"] as Dictionary<string, object>;
                    if (summary.ContainsKey("total_count"))
                    {
                        int totalCount = int.Parse(summary["total_count"].ToString());
                        SaveNumOfFriends(totalCount);
                    }
                }
            }
        }
        else return;

    }

    /// <summary>
    /// Serializes the profile with LitJson and posts it to the configured URL with the API key and
    /// app id headers.
    /// </summary>
    private void SendMemberInfor(MemberInfor memberInfor)
    {
        HTTPRequest request = new HTTPRequest(new Uri(SDKManager.instance.configLoader.urlSendMemberInfor),
            HTTPMethods.Post, CallBackRequest);
        request.AddHeader("Content-Type", "application/json");
        request.AddHeader("X-API-KEY", SDKManager.instance.configLoader.apiKey);
        request.AddHeader("APP-ID", Application.identifier);

        JsonWriter writer = new JsonWriter();
        JsonMapper.ToJson(memberInfor, writer);
        request.RawData = Encoding.ASCII.GetBytes(writer.ToString());
        request.Send();
    }

    /// <summary>
    /// The response is not acted on whether or not it succeeded.
    /// </summary>
    private void CallBackRequest(HTTPRequest req, HTTPResponse resp)
    {
        if (resp.IsSuccess)
        {
        }

    }

    #endregion

    #region Facebook Get Avatar

    /// <summary>
    /// Stores the player's picture texture in avatarUser whenever the request returns; the
    /// leaderboard player row is built from it.
    /// </summary>
    void LoadAvatar()
    {
        FB.API(UtilFacebook.GetPictureURL(AccessToken.CurrentAccessToken.UserId.ToString(), 128, 128), HttpMethod.GET, delegate (IGraphResult pictureResult)
        {
            avatarUser = pictureResult.Texture;
        });
    }

    /// <summary>
    /// Passes a caller callback straight through; with the default null the request result is not
    /// handled.
    /// </summary>
    public void LoadAvatar(string uid, FacebookDelegate<IGraphResult> callback = null)
    {
        FB.API(UtilFacebook.GetPictureURL(uid, 128, 128), HttpMethod.GET, callback);
    }

    #endregion

    #region Image_Local_Helper

    /// <summary>
    /// Avatars are cached as image_&lt;id&gt;.dat under persistentDataPath.
    /// </summary>
    public bool checkTextureInLocal(string textureId)
    {
        return FileHandler.isExist(Application.persistentDataPath + "/image_" + textureId + ".dat");
    }

    /// <summary>
    /// Returns the default avatar's texture when no file exists; otherwise LoadImage decodes the
    /// saved PNG and resizes the texture to match the image.
    /// </summary>
    public Texture2D LoadTextureInLocal(string textureId)
    {
        Texture2D texture = new Texture2D(avatarSize, avatarSize);
        if (!checkTextureInLocal(textureId))
        {
            return avatarDefault.texture;
        }
        texture.LoadImage(FileHandler.readBytes(Application.persistentDataPath + "/image_" + textureId + ".dat"));
        return texture;
    }

    /// <summary>
    /// Writes the texture as PNG under the same name that checkTextureInLocal and
    /// LoadTextureInLocal look for.
    /// </summary>
    public void SaveTextureInLocal(Texture2D texture, string textureId)
    {
        FileHandler.writeBytes(Application.persistentDataPath + "/image_" + textureId + ".dat", texture.EncodeToPNG());
    }
    #endregion

    public bool CheckLoginFacebook()
    {
        return FB.IsLoggedIn;
    }

    /// <summary>
    /// Reports the cached best if it is above 0; otherwise fetches it, which may start a login.
    /// </summary>
    public void GetBestScoreOnFacebook()
    {
        if (bestScoreOnFacebook > 0)
        {
            //tra ve diem

            if (getBestScore_return != null) getBestScore_return(bestScoreOnFacebook);
        }
        else
        {
            //lay diem trc
            GetBestScore();
        }
    }

    public string GetUserName()
    {
        return userName;
    }

    public string GetFirstName()
    {
        return firstName;
    }

    public Texture2D GetAvatar()
    {
        return avatarUser;
    }

    #region Save

    /// <summary>
    /// Stores the id for the next session; Awake reads it back through LoadUserIDAccessToken.
    /// </summary>
    void SaveUserIDAccessToken()
    {
        PlayerPrefs.SetString(PLAYER_PREFS_USERID_ACCESSTOKEN, idUserAccessToken);
    }

    string LoadUserIDAccessToken()
    {
        return PlayerPrefs.GetString(PLAYER_PREFS_USERID_ACCESSTOKEN, string.Empty);
    }

    /// <summary>
    /// Written by GetUserInforCallBack_ and read by GetListInviteRandom_.
    /// </summary>
    void SaveNumOfFriends(int numOfFriends)
    {
        PlayerPrefs.SetInt(PLAYER_PREFS_NUM_OF_FRIENDS, numOfFriends);
    }

    int LoadNumOfFriends()
    {
        return PlayerPrefs.GetInt(PLAYER_PREFS_NUM_OF_FRIENDS, 0);
    }

    #region LeaderBoard
    /// <summary>
    /// Stores up to numOfLBOffline entries as "id|name|score" joined by ';', for example
    /// "id1|name1|90;id2|name2|60", and writes each saved entry's avatar file.
    /// </summary>
    private void SaveLeaderBoard()
    {
        string data = string.Empty;
        for (int i = 0; i < listUserInLeaderBoard.Count; i++)
        {
            data += listUserInLeaderBoard[i].id + "|" + listUserInLeaderBoard[i].userName + "|" + listUserInLeaderBoard[i].score;
            SaveTextureInLocal(listUserInLeaderBoard[i].avatar.texture, listUserInLeaderBoard[i].id);
            // A separator is added only while both the cap and the list allow another entry;
            // otherwise the loop stops, so no trailing ';' is written.
            if (i < numOfLBOffline - 1 && i < listUserInLeaderBoard.Count - 1)
            {
                data += ";";
            }
            else break;
        }
        SaveTOPLB(data);

    }

    /// <summary>
    /// Rebuilds the board from the saved string and avatar files; a segment that does not split
    /// into exactly three parts is skipped.
    /// </summary>
    private void LoadLeaderBoard()
    {
        string dataString = LoadTOPLB();
        listUserInLeaderBoard.Clear();

        if (!string.IsNullOrEmpty(dataString))
        {
            string[] dataUsers = dataString.Split(';');
            for (int i = 0; i < dataUsers.Length; i++)
            {
                string[] infoUser = dataUsers[i].Split('|');
                if (infoUser.Length == 3)
                {
                    Sprite s = Sprite.Create(LoadTextureInLocal(infoUser[0]), new Rect(0, 0, avatarSize, avatarSize), Vector2.zero);
                    listUserInLeaderBoard.Add(new UserLeaderBoard(infoUser[0], infoUser[1], int.Parse(infoUser[2]), s));
                }
            }
        }
    }

    public List<UserLeaderBoard> GetLeaderBoard()
    {

        return listUserInLeaderBoard;
    }

    /// <summary>
    /// Walks from the bottom of the sorted board upward and collects up to numOfFriends other
    /// players with higher scores, nearest first. For example, 100, 80, 60, 40 with userScore 50
    /// and 2 requested gives 60, then 80.
    /// </summary>
    public List<UserLeaderBoard> CheckFriendsBetterScore(int userScore, int numOfFriends)
    {
        List<UserLeaderBoard> userLeaderBoards = new List<UserLeaderBoard>();
        for (int i = listUserInLeaderBoard.Count - 1; i >= 0; i--)
        {
            if (numOfFriends == 0) break;
            if (listUserInLeaderBoard[i].score > userScore && !listUserInLeaderBoard[i].id.Equals(idUserAccessToken))  // neu diem` cao hon va ko phai diem' cua` minh
            {
                userLeaderBoards.Add(listUserInLeaderBoard[i]);
                numOfFriends--;
            }
        }
        return userLeaderBoards;
    }

    /// <summary>
    /// Walks from the top down and collects up to numOfFriends other players scoring below
    /// userScore, highest first. For example, 100, 80, 60, 40 with userScore 90 and 2 requested
    /// gives 80, then 60.
    /// </summary>
    public List<UserLeaderBoard> CheckFriendsLessScore(int userScore, int numOfFriends)
    {
        List<UserLeaderBoard> userLeaderBoards = new List<UserLeaderBoard>();
        for (int i = 0; i < listUserInLeaderBoard.Count; i++)
        {
            if (numOfFriends == 0) break;
            if (listUserInLeaderBoard[i].score < userScore && !listUserInLeaderBoard[i].id.Equals(idUserAccessToken)) // neu diem nho hon
            {
                userLeaderBoards.Add(listUserInLeaderBoard[i]);
                numOfFriends--;
            }
        }
        return userLeaderBoards;
    }
    #endregion


    /// <summary>
    /// Overwrites the whole saved board in one PlayerPrefs string.
    /// </summary>
    void SaveTOPLB(string data)
    {
        PlayerPrefs.SetString(PLAYER_PREFS_TOP10, data);
    }

    string LoadTOPLB()
    {
        return PlayerPrefs.GetString(PLAYER_PREFS_TOP10, string.Empty);

    }


    #endregion

    #region Like Fan Page

    /// <summary>
    /// Publish-gated entry for checking whether the user likes the game's page.
    /// </summary>
    public void LikeFanPage()
    {
        if (!FB.IsLoggedIn || AccessToken.CurrentAccessToken == null || !AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
        {
            //login
            FacebookLoginAllPermission(LikeFanPageCallBack);
        }
        else
        {
            //logged
            LikeFanPageCallBack();
        }
    }
    private void LikeFanPageCallBack()
    {
        // Asks whether the user's likes include one fixed page id.
        FB.API("/me/likes/1724989384407159", HttpMethod.GET, SetInforLikeFanPage);
    }
    /// <summary>
    /// Exactly one element in data counts as liked; an empty or larger list fires like_not_done,
    /// and null or error fires like_error.
    /// </summary>
    private void SetInforLikeFanPage(IGraphResult result)
    {
        if (result == null)
        {
            if (like_error != null) like_error();
            return;
        }
        else if (!String.IsNullOrEmpty(result.Error))
        {
            if (like_error != null) like_error();
            return;
        }

        List<System.Object> likesList = (List<System.Object>)result.ResultDictionary["data"];
        if (likesList != null && likesList.Count == 1)
        {
            if (like_done != null) like_done();
        }
        else
        {
            if (like_not_done != null) like_not_done();
        }
    }

    #endregion


}
}
