using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ALLATRO.Sdk.Services.Ads;

/// <summary>
/// The GamePlay scene's screens: the HUD (score and coins, the top and right canvases), the pause,
/// save-me and not-enough panels, and the end of the game. When Constants.won or Constants.lose is
/// set the game ends once: a win grants the level's quests, keeps the stars, the high score and the
/// level completed (not for the endless trial, which plays as level 10); either way the coins,
/// crystals, energy and items are saved and the win or lose popup opens.
/// </summary>
public class GamePlayEventListener : MonoBehaviour
{
    public static GamePlayEventListener instance;

    public GameObject winPopup;
    public GameObject losePopup;
    public GameObject RightCanvas;
    public GameObject TopCanvas;
    public GameObject saveMePanel;
    public GameObject popupNotEnough;
    public GameObject pausePanel;
    public Text txtScore;
    public Text txtCoin;
    public Text txtScoreWin;
    public Text txtHighScoreWin;
    public Text txtScoreLose;
    public GameObject[] starWin;

    /// <summary>Set once a video has saved the plane: one video revive a game.</summary>
    public bool isShowWatchAd;
    public int countRewardSaveMe;

    bool isEnd;

    void Awake()
    {
        instance = this;
        Constants.ResetAll();
        if (LoadJsonQuest.instance.quest == null)
        {
            // A start at GamePlay itself plays the current level's quests.
            LoadJsonQuest.instance.LoadJsonDataQuest("QuestLevel" + Constants.currentLevel);
        }
        if (Constants.isEnless.Value == 1)
        {
            LoadJson.instance.LoadJsonDataLevelNewTrial();
        }
        else
        {
            LoadJson.instance.LoadJsonDataLevel(Constants.currentLevel);
        }
        Constants.dmgRocket.Value = LoadJsonUpgradeItem.instance.upgradeMissile.upgrade[Constants.levelMissile - 1].attack;
        Constants.dmgSupport.Value = LoadJsonUpgradeItem.instance.upgradeSupport.upgrade[Constants.levelSupport - 1].attack;
        SetValueShield();
    }

    void Start()
    {
        Time.timeScale = 1;
        Constants.isMoveMap = true;
        AudioListener.pause = PlayerPrefs.GetInt("sound", 1) == 0;
    }

    void Update()
    {
        txtScore.text = Constants.lastscore.ToString();
        txtCoin.text = Constants.lastCoin.ToString();
        if (!isEnd && (Constants.won || Constants.lose))
        {
            EndGame(Constants.won);
        }
    }

    /// <summary>The shield that a revive or the shield item gives: the shield level's defence.</summary>
    public void SetValueShield()
    {
        Constants.shield = LoadJsonUpgradeItem.instance.upgradeShield.upgrade[Constants.levelShield - 1].defend;
    }

    /// <summary>The plane is lost: the game stops while the save-me panel counts down.</summary>
    public void ShowSaveMe()
    {
        Constants.isGamePaused = true;
        Constants.isMoveMap = false;
        saveMePanel.SetActive(true);
    }

    /// <summary>A watched video saves the plane, as crystals do, once a game.</summary>
    public void SaveMeAds()
    {
        isShowWatchAd = true;
        saveMePanel.SetActive(false);
        MyPlaneController plane = MyPlaneController.instance;
        plane.gameObject.SetActive(true);
        plane.CheckBullet();
        plane.onStayDmg = false;
        plane.energy = plane.totalEnergy;
        plane.UpdateEnergy(-plane.totalEnergy);
        Constants.countSaveMe.Value++;
        Constants.isGamePaused = false;
        Constants.isMoveMap = true;
        Time.timeScale = 1;
        SetValueShield();
        plane.totalShield = Constants.shield;
        plane.shield.SetActive(true);
    }

    public void PauseClick()
    {
        if (isEnd || saveMePanel.activeInHierarchy)
        {
            return;
        }
        pausePanel.SetActive(true);
        Time.timeScale = 0;
        Constants.isGamePaused = true;
    }

    void EndGame(bool won)
    {
        isEnd = true;
        Constants.isGamePaused = true;
        RightCanvas.SetActive(false);
        int index = Constants.currentLevel - 1;
        if (won)
        {
            int stars = SaveQuests();
            int highScore = (int)ProfileManager.settingProfile.highScoreEncryption[index];
            if (Constants.isEnless.Value == 0)
            {
                if (stars > (int)ProfileManager.settingProfile.starLevelEncryption[index])
                {
                    Constants.SetLevelStar(index, stars);
                }
                if (Constants.lastscore > highScore)
                {
                    Constants.SetHighScore(index, Constants.lastscore);
                    Constants.SetTotalHighScore(Constants.GetTotalHighScore() + Constants.lastscore - highScore);
                    highScore = Constants.lastscore;
                }
                if (Constants.currentLevel > Constants.GetLevelCompleted())
                {
                    Constants.SetLevelCompleted(Constants.currentLevel);
                }
            }
            for (int i = 0; i < starWin.Length; i++)
            {
                starWin[i].SetActive(i < stars);
            }
            txtScoreWin.text = Constants.lastscore.ToString();
            txtHighScoreWin.text = highScore.ToString();
            winPopup.SetActive(true);
            // The friends' board ranks the best total with the level and the plane in its last
            // four digits; the level's board shows this game's score.
            DataSocial.instance.SetScoreSocial(Constants.GetTotalHighScore() * 10000 + Constants.GetLevelCompleted() * 100 + Constants.currentPlane - 1);
            NProfileManager.currentLevel = Constants.currentLevel;
            NProfileManager.currentScoreLevel = Constants.lastscore;
            NLeaderBoardTopPanel.Instance.Show(Constants.currentLevel);
        }
        else
        {
            Constants.levelLose = Constants.currentLevel;
            Constants.loseCount++;
            txtScoreLose.text = Constants.lastscore.ToString();
            losePopup.SetActive(true);
        }
        Constants.SaveCoin();
        Constants.SaveCrystal();
        Constants.SaveEnergy();
        Constants.SaveItem();
        PopupOfferController.instance.ShowOffer();
    }

    /// <summary>
    /// Grants each of the level's quests that the game met (once ever, QuestController keeps the
    /// claims) and gives the level's stars: one for the win and one for each other quest claimed.
    /// </summary>
    int SaveQuests()
    {
        QuestList quest = LoadJsonQuest.instance.quest;
        if (quest.listQuest[0].name == "None")
        {
            return 3;
        }
        int stars = 1;
        for (int i = 0; i < quest.listQuest.Count; i++)
        {
            QuestController.instance.SaveQuest(i + 1, quest.listQuest[i].detail);
            if (i > 0 && Constants.GetProgressLevel(i + 1) >= quest.listQuest[i].require)
            {
                stars++;
            }
        }
        return Mathf.Min(stars, 3);
    }

    /// <summary>Back to the menu from the win or lose popup; an interstitial from FIRhelper's level on.</summary>
    public void HomeClick()
    {
        Time.timeScale = 1;
        Constants.ResetAll();
        SceneManager.LoadScene("Menu");
        SoundController.instance.StopAllSound();
        SoundController.instance.PlaySound(8);
        if (Constants.currentLevel >= FIRhelper.Instance.levelShowAds)
        {
            AdManager.Instance.showCircleInterstitial(true);
        }
    }
}
