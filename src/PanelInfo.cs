/*
 * Fills the player info panel and routes its upgrade buttons. Start runs once to settle the
 * player's identity and avatar. OnEnable refreshes the VIP card, item counts and upgrade stats
 * each time the panel opens. CheckIndex reads the stat rows for the current missile, support and
 * shield levels from LoadJsonUpgradeItem. ShowUpgrade stores the chosen item in typeUpgrade before
 * it opens the upgrade panel, which can read that choice through the static instance set in Awake.
 */
using UnityEngine;
using com.miralio.sdkminigame;
using Facebook.Unity;
using UnityEngine.UI;


public class PanelInfo : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the avatar download callback goes through it rather than through this, so it
    /// reaches whichever panel is current when the picture arrives.
    /// </summary>
    public static PanelInfo instance;
    public Text namePlayer;
    public Text levelPlayer;
    public Text bestScore;
    public Text totalShield;
    public Text totalSupport;
    public Text totalRocket;
    public Image imgAvatar;
    public Text txtLevelMissile;
    public Text txtLevelSupport;
    public Text txtLevelShield;
    public GameObject vipCard;

    public GameObject iconUpgradeMissile;
    public GameObject iconUpgradeSupport;
    public GameObject iconUpgradeShield;

    public Text txtMissileIndex1;
    public Text txtMissileIndex2;
    public Text txtMissileIndex3;
    public Text txtSupportIndex1;
    public Text txtSupportIndex2;
    public Text txtSupportIndex3;
    public Text txtShieldIndex1;
    public Text txtShieldIndex2;

    public GameObject maxMissile;
    public GameObject maxSupport;
    public GameObject maxShield;

    public TypeUpgradeItem typeUpgrade;
    public GameObject panelUpgrade;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Maps type 1, 2 and 3 to missile, support and shield. typeUpgrade is set even when the item
    /// is already at level 5, but the panel opens only below 5; otherwise a dialog is shown. Any
    /// other type leaves typeUpgrade unchanged and shows nothing.
    /// </summary>
    public void ShowUpgrade(int type)
    {
        TutorialController.instance.CheckTutorialLevel3();
        if (type == 1)
        {
            typeUpgrade = TypeUpgradeItem.typeMissile;
            if (Constants.levelMissile < 5)
            {
                panelUpgrade.SetActive(true);
            }
            else
            {
                DialogSocial.instance.ShowDialog("MISSILE ALREADY MAXIMUM LEVEL");
            }
        }
        if (type == 2)
        {
            typeUpgrade = TypeUpgradeItem.typeSupport;
            if (Constants.levelSupport < 5)
            {
                panelUpgrade.SetActive(true);
            }
            else
            {
                DialogSocial.instance.ShowDialog("GALACTIC CREW ALREADY MAXIMUM LEVEL");
            }
        }
        if (type == 3)
        {
            typeUpgrade = TypeUpgradeItem.typeShield;
            if (Constants.levelShield < 5)
            {
                panelUpgrade.SetActive(true);
            }
            else
            {
                DialogSocial.instance.ShowDialog("SHIELD ALREADY MAXIMUM LEVEL");
            }
        }
    }

    void Start()
    {
        bestScore.text = Constants.GetTotalHighScore().ToString();
        levelPlayer.text = "Level " + ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.level;
        bool online = false;
        // A stored user id means the player is already signed in. Otherwise a saved Facebook id
        // longer than 5 characters is copied into the player data, with its saved name and
        // typeuser 1, and saved, so the checks below take the signed-in path.
        if (ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.userid.Length > 0)
        {
             online = true;
        }
        else
        {
            string idNew = PlayerPrefs.GetString("fb_id", string.Empty);
            if (idNew.Length > 5)
            {
                online = true;
                ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.userid = idNew;
                ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.disname = PlayerPrefs.GetString("fb_name", string.Empty);
                ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.typeuser = 1;
                ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.savedata();
            }
        }

        if (online)
        {
            Debug.Log("online showinfo1");
            namePlayer.text = ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.disname;
            // Only typeuser 1 loads an avatar: first from the cached file, otherwise downloaded
            // when the network is up.
            if (ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.typeuser == 1)
            {
                Debug.Log("online showinfo2");
                bool exisImg = FileHandler.isExist(Application.persistentDataPath + ParaSocial.URL_SAVE_IMG + ".dat");
                if (exisImg)
                {
                    Debug.Log("online showinfo3");
                    // The 70 by 70 size is only a starting size; LoadImage resizes the texture to
                    // the decoded image, so the sprite rect uses the real width and height.
                    Texture2D texture = new Texture2D(70, 70);
                    texture.LoadImage(FileHandler.readBytes(Application.persistentDataPath + ParaSocial.URL_SAVE_IMG + ".dat"));
                    imgAvatar.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                }
                else
                {
                    Debug.Log("online showinfo4");
                    if (SDKManager.instance.CheckNetwork())
                    {
                        Debug.Log("online showinfo5");
                        FacebookManager.instance.LoadAvatar(ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer.userid, (pictrue) =>
                        {
                            Debug.Log("online showinfo6");
                            // Unity's overloaded null check treats a destroyed panel as null, so a
                            // picture that arrives after the panel is gone is dropped. A good
                            // picture is also cached, so the next Start takes the file branch
                            // above.
                            if (pictrue.Texture != null && instance != null)
                            {
                                Debug.Log("online showinfo7");
                                instance.imgAvatar.sprite = Sprite.Create(pictrue.Texture, new Rect(0, 0, pictrue.Texture.width, pictrue.Texture.height), Vector2.zero);
                                SocialController.instance.SaveTextureInLocal(pictrue.Texture);
                            }
                        });
                    }
                }
            }
        }
        else
        {//start game chua share phat nao
           Debug.Log("online showinfo11");
            namePlayer.text = ParaSocial.name_player;
            // A player who is not signed in gets the local social avatar only after completing at
            // least 3 levels; before that the default image stays.
            if (Constants.GetLevelCompleted() >= 3)
            {
                Debug.Log("online showinfo12");
                SocialController.instance.LoadTextureInLocalSocial();
            }
            
        }

    }

    /// <summary>
    /// Runs every time the panel is shown, so the VIP card, counts and stats reflect values changed
    /// while it was hidden.
    /// </summary>
    void OnEnable()
    {
        if (Constants.GetVip() == 0)
        {
            vipCard.SetActive(false);
        }
        else
        {
            vipCard.SetActive(true);
            VipController.instance.SetTextTime();
        }
        totalShield.text = Constants.GetShield().ToString();
        totalRocket.text = Constants.GetRocket().ToString();
        totalSupport.text = Constants.GetSupport().ToString();
        CheckIndex();
    }

    public void CheckIndex()
    {
        // Missile and support levels above 5 are clamped to 5, and each level is 1-based: level 1
        // reads upgrade[0] and level 5 reads upgrade[4]. The shield level is used as it stands, so
        // it must lie between 1 and the length of its table.
        int indexMissle = Constants.levelMissile < 6 ? Constants.levelMissile : 5;
        int indexSuport = Constants.levelSupport < 6 ? Constants.levelSupport : 5;
        txtLevelMissile.text = LoadJsonUpgradeItem.instance.upgradeMissile.upgrade[indexMissle - 1].upgrade;
        txtLevelSupport.text = LoadJsonUpgradeItem.instance.upgradeSupport.upgrade[indexSuport - 1].upgrade;
        txtLevelShield.text = LoadJsonUpgradeItem.instance.upgradeShield.upgrade[Constants.levelShield - 1].upgrade;
        txtMissileIndex1.text = LoadJsonUpgradeItem.instance.upgradeMissile.upgrade[indexMissle - 1].attack.ToString();
        txtMissileIndex2.text = LoadJsonUpgradeItem.instance.upgradeMissile.upgrade[indexMissle - 1].number.ToString();
        txtMissileIndex3.text = LoadJsonUpgradeItem.instance.upgradeMissile.upgrade[indexMissle - 1].speed.ToString();
        txtSupportIndex1.text = LoadJsonUpgradeItem.instance.upgradeSupport.upgrade[indexSuport - 1].attack.ToString();
        txtSupportIndex2.text = LoadJsonUpgradeItem.instance.upgradeSupport.upgrade[indexSuport - 1].speed.ToString();
        txtSupportIndex3.text = LoadJsonUpgradeItem.instance.upgradeSupport.upgrade[indexSuport - 1].duration.ToString();
        txtShieldIndex1.text = LoadJsonUpgradeItem.instance.upgradeShield.upgrade[Constants.levelShield - 1].defend.ToString();
        txtShieldIndex2.text = LoadJsonUpgradeItem.instance.upgradeShield.upgrade[Constants.levelShield - 1].duration.ToString();

        // At level 5 or more the max badge replaces the upgrade icon; below 5 this method leaves
        // both objects as they were.
        if (Constants.levelMissile >= 5)
        {
            maxMissile.SetActive(true);
            iconUpgradeMissile.SetActive(false);
        }

        if (Constants.levelShield >= 5)
        {
            maxShield.SetActive(true);
            iconUpgradeShield.SetActive(false);
        }
        if (Constants.levelSupport >= 5)
        {
            maxSupport.SetActive(true);
            iconUpgradeSupport.SetActive(false);
        }
    }

    /// <summary>
    /// Runs the same level 3 tutorial check as ShowUpgrade before the panel hides.
    /// </summary>
    public void ClosePopup()
    {
        TutorialController.instance.CheckTutorialLevel3();
        gameObject.SetActive(false);
    }
}
