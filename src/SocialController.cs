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

    public int GetBestScoreReal()
    {
        return ParaSocial.highScore;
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

    /// <summary>The player's avatar is kept in the file PanelInfo and the menu read it from.</summary>
    public void SaveTextureInLocal(Texture2D texture)
    {
        FileHandler.writeBytes(Application.persistentDataPath + ParaSocial.URL_SAVE_IMG + ".dat", texture.EncodeToPNG());
    }

    public void LoadTextureInLocalSocial()
    {
        string path = Application.persistentDataPath + ParaSocial.URL_SAVE_IMG + ".dat";
        if (!FileHandler.isExist(path) || PanelInfo.instance == null)
            return;
        Texture2D texture = new Texture2D(70, 70);
        texture.LoadImage(FileHandler.readBytes(path));
        PanelInfo.instance.imgAvatar.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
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
                    callback(1, result.ResultDictionary["id"].ToString(), result.ResultDictionary["name"].ToString());
            });
        });
    }
}
