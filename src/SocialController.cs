using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using com.miralio.sdkminigame;

/// <summary>
/// Social hub kept across scenes: its panels (leaderboard, loading, share, invite, recommend,
/// reward, level offers), the online gift timer, the amounts the "not enough" videos grant and
/// the player's logins.
/// </summary>
public class SocialController : MonoBehaviour
{
    public static SocialController instance;

    public UIPopupOfferController uiLevelOffer;
    public GameObject panelLeaderBoard;
    public GameObject panelLoading;
    public GameObject panelChoseShareFeed;
    public GameObject panelShareShootScreen;
    public GameObject panelShareTwitter;
    public GameObject panelInviteFriendsRandom;
    public GameObject panelEnoughRecommend;
    public GameObject popupReward;

    public bool checkActiveSceneGift;
    public int energyEnough;
    public int goldEnough;
    public int crystalEnough;

    /// <summary>The friends' leaderboard as Facebook last gave it.</summary>
    public List<UserLeaderBoard> listUser { get { return FacebookManager.instance.GetLeaderBoard(); } }

    void Awake()
    {
        Singleton<SocialController>.Keep(ref instance, this);
    }

    /// <summary>The score part of the packed best score (score * 10000 + level * 100 + plane).</summary>
    public int GetBestScoreReal()
    {
        return ParaSocial.highScore / 10000;
    }

    /// <summary>
    /// Counts the online gift time while the menu is open; when the current step's time is
    /// reached the gift is ready to send.
    /// </summary>
    public IEnumerator SendGiftStart()
    {
        while (checkActiveSceneGift && ParaSocial.processCountTime && ParaSocial.giftNumberOfTime < ParaSocial.NUMBER_GIFT)
        {
            yield return new WaitForSeconds(1f);
            ParaSocial.timeCountNow += 1f;
            int rest = ParaSocial.TIME_GIFT[ParaSocial.giftNumberOfTime] - (int)ParaSocial.timeCountNow;
            if (MenuEventListener.instance != null)
                MenuEventListener.instance.txtTimeGift.text = NTime.FloatToTime(Mathf.Max(0, rest), "#00:00:00");
            if (rest <= 0)
            {
                ParaSocial.sendGift = true;
                ParaSocial.processCountTime = false;
                ParaSocial.timeCountNow = 0;
            }
        }
    }

    public void OpenPanelLoading()
    {
        panelLoading.SetActive(true);
    }

    public void ClosePanelLoading()
    {
        panelLoading.SetActive(false);
    }

    public void InviteRandomClose()
    {
        panelInviteFriendsRandom.SetActive(false);
    }

    /// <summary>The file of the player's avatar, which PanelInfo and the menu read.</summary>
    static string AvatarPath { get { return Application.persistentDataPath + ParaSocial.URL_SAVE_IMG + ".dat"; } }

    public void SaveTextureInLocal(Texture2D texture)
    {
        FileHandler.writeBytes(AvatarPath, texture.EncodeToPNG());
    }

    public void LoadTextureInLocalSocial()
    {
        if (!FileHandler.isExist(AvatarPath) || PanelInfo.instance == null)
            return;
        Texture2D texture = new Texture2D(70, 70);
        texture.LoadImage(FileHandler.readBytes(AvatarPath));
        PanelInfo.instance.imgAvatar.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
    }

    FacebookManager Fb { get { return FacebookManager.instance; } }

    /// <summary>Closes the loading panel and says how a Facebook step ended.</summary>
    public void Say(string message)
    {
        ClosePanelLoading();
        DialogSocial.instance.ShowDialog(message);
    }

    /// <summary>Logs in to Facebook with every permission (if not yet), then runs the step.</summary>
    void WithFacebook(Action step)
    {
        OpenPanelLoading();
        Fb.login_done = () => step();
        Fb.login_cancel = () => Say("Login cancelled!");
        Fb.login_error = Say;
        Fb.LoginAllPermission();
    }

    public void Login()
    {
        WithFacebook(() => Say("Login successful!"));
    }

    /// <summary>The friends' leaderboard: the player's best is posted, then the board is listed by rank.</summary>
    public void ShowLeaderBoard()
    {
        Fb.leaderboard_done = list =>
        {
            // The player's slot on the board (-1 when not among the rows): a rise from a slot shown last time is
            // animated from the list as it stood, the player's row still at its old slot; else the slot is kept.
            int rank = Fb.GetCurrentRank(SDKManager.instance.newScore) - 1;
            if (rank >= 0 && rank < ParaSocial.rankCurrPlayer && ParaSocial.rankCurrPlayer < Mathf.Min(list.Count, ParaSocial.MAXI_ITEM))
            {
                ParaSocial.rankTmp = rank;
                ParaSocial.checkLeaderBoardSpecial = true;
                UserLeaderBoard player = list[rank];
                list.RemoveAt(rank);
                list.Insert(ParaSocial.rankCurrPlayer, player);
            }
            else
                ParaSocial.rankCurrPlayer = rank;
            ClosePanelLoading();
            panelLeaderBoard.SetActive(true);
            HandlePanelLeaderBoard.instance.ShowLeaderBoard();
        };
        Fb.leaderboard_error = Say;
        WithFacebook(() =>
        {
            Fb.UpdateScore();
            Fb.Leaderboard();
        });
    }

    public void ShowChoseShare()
    {
        panelChoseShareFeed.SetActive(true);
    }

    /// <summary>The screenshot just taken, to share.</summary>
    public void ShowShareImage()
    {
        if (MenuEventListener.instance != null)
            MenuEventListener.instance.CaptureScreen();
        StartCoroutine(CaptureAndShow());
    }

    /// <summary>Once the frame is drawn, the screen as PNG is the image to share; then the panel opens.</summary>
    IEnumerator CaptureAndShow()
    {
        yield return new WaitForEndOfFrame();
        SDKManager.instance.binaryImageNearest = ScreenCapture.CaptureScreenshotAsTexture().EncodeToPNG();
        panelShareShootScreen.SetActive(true);
    }

    /// <summary>Shares the game on the player's feed; the first share pays 50 crystals.</summary>
    public void ShareFeedFacebook()
    {
        Fb.feedshare_done = () => Shared("ShareFb", 50, panelChoseShareFeed);
        Fb.feedshare_cancel = () => Say("Share cancelled!");
        Fb.feedshare_error = Say;
        WithFacebook(Fb.FeedShareParameter);
    }

    public void ShareFeedTwitter()
    {
        ShareTwitter("ShareTwitter", 50, panelChoseShareFeed);
    }

    /// <summary>
    /// Shares the screenshot: in the menu the first share pays 2 crystals, in a game it doubles the
    /// level's reward.
    /// </summary>
    public void ShareImageFacebook()
    {
        Fb.shareScreenshot_done = () => Shared("ShareFbImage", 2, panelShareShootScreen);
        Fb.shareScreenshot_error = Say;
        WithFacebook(Fb.ShareFacebookScreenshot);
    }

    public void ShareImageTwitter()
    {
        ShareTwitter("ShareTwitterImage", 2, panelShareShootScreen);
    }

    void ShareTwitter(string key, int crystals, GameObject panel)
    {
        Application.OpenURL("https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(ParaSocial.LINK_CAPTION + ParaSocial.LINK_ANDROID));
        Shared(key, crystals, panel);
    }

    /// <summary>The reward of a share, paid once (the key remembers it); a share from a game doubles its reward.</summary>
    void Shared(string key, int crystals, GameObject panel)
    {
        ClosePanelLoading();
        if (MenuEventListener.instance == null)
        {
            Constants.isX2Reward = true;
            PanelShareImage.instance.UpdateText();
            return;
        }
        if (PlayerPrefs.GetInt(key, 0) == 0)
        {
            PlayerPrefs.SetInt(key, 1);
            Constants.AddCrystal(crystals);
            Constants.SaveCrystal();
            MenuEventListener.instance.UpdateText();
            DialogSocial.instance.ShowDialog("Share successful! Received " + crystals + " crystals!");
        }
        else
        {
            DialogSocial.instance.ShowDialog("Share successful!");
        }
        panel.SetActive(false);
    }

    public void InviteFriends()
    {
        Fb.invite_done = () => Say("Invite sent!");
        Fb.invite_cancel = () => Say("Invite cancelled!");
        Fb.invite_error = Say;
        WithFacebook(Fb.InviteFriends);
    }

    /// <summary>Lists the random friends to invite (RecommendControl asks SDKManager for them) in their panel.</summary>
    public void ListInviteRandom(List<UserLeaderBoard> friends)
    {
        ClosePanelLoading();
        panelInviteFriendsRandom.SetActive(true);
        int i = 0;
        foreach (Transform child in panelInviteFriendsRandom.transform)
        {
            ItemInviteRandom row = child.GetComponent<ItemInviteRandom>();
            if (row == null)
                continue;
            row.gameObject.SetActive(i < friends.Count);
            if (i < friends.Count)
            {
                row.name.text = friends[i].userName;
                row.avatar.sprite = friends[i].avatar;
            }
            i++;
        }
    }

    /// <summary>Checks whether the player likes the game's page; if not, the page opens.</summary>
    public void LikePage()
    {
        Fb.like_done = () =>
        {
            ProfileManager.settingProfile.likedFacebook.Set(1);
            Say("Thanks for liking our page!");
        };
        Fb.like_not_done = () =>
        {
            ClosePanelLoading();
            MenuEventListener.instance.opendFanpage();
        };
        Fb.like_error = () => Say("Please check your connection!");
        WithFacebook(Fb.LikeFanPage);
    }

    /// <summary>Login with the game's account (Google Play Games): status 1 with its id and name, else 0.</summary>
    public void logingame(Action<int, string, string> callback)
    {
        Social.localUser.Authenticate((bool isSuccess) =>
        {
            if (isSuccess)
                callback(1, Social.localUser.id, Social.localUser.userName);
            else
                callback(0, "", "");
        });
    }

    /// <summary>Login with Facebook: status 1 with the Facebook id and name, else 0.</summary>
    public void login4online(Action<int, string, string> callback)
    {
        FacebookManager.instance.FacebookLoginReadPermission((int status) =>
        {
            if (status != 1)
            {
                callback(0, "", "");
                return;
            }
            FB.API("/me?fields=id,name", HttpMethod.GET, (IGraphResult result) =>
            {
                if (!string.IsNullOrEmpty(result.Error) || result.ResultDictionary == null)
                    callback(0, "", "");
                else
                {
                    NProfileManager.SetFacebookUser(result.ResultDictionary["id"].ToString(), result.ResultDictionary["name"].ToString());
                    callback(1, NProfileManager.id, NProfileManager.name);
                }
            });
        });
    }
}
