using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The level selection screen: the player's gold, crystal and energy, and the levels, open up to the
/// one after the last completed. A level costs its quest's energy and is played in GamePlay, loaded
/// through Loading.
/// </summary>
public class SelectLevelControl : MonoBehaviour
{
    public static SelectLevelControl instance;

    public const int MAX_LEVEL = 60;

    public Text txtCoin;
    public Text txtCrystal;
    public Text txtEnergy;
    public Button[] levels;
    public Button back;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        int open = Mathf.Min(Constants.GetLevelCompleted() + 1, MAX_LEVEL);
        for (int i = 0; i < levels.Length; i++)
        {
            int level = i + 1;
            levels[i].interactable = level <= open;
            levels[i].onClick.AddListener(() => SelectLevel(level));
        }
        back.onClick.AddListener(BackClick);
        UpdateText();
    }

    public void UpdateText()
    {
        txtCoin.text = Constants.GetGold().ToString();
        txtCrystal.text = Constants.GetCrystal().ToString();
        txtEnergy.text = Constants.GetEnergy().ToString();
    }

    /// <summary>As the endless trial does: the level's quest, its energy taken, then GamePlay.</summary>
    public void SelectLevel(int level)
    {
        LoadJsonQuest.instance.LoadJsonDataQuest("QuestLevel" + level);
        int energy = LoadJsonQuest.instance.quest.energy;
        Constants.energyToPlay.Value = Constants.GetEnergy();
        if (Constants.energyToPlay.Value >= energy)
        {
            Constants.energyToPlay.Value -= energy;
            if (Constants.energyToPlay <= 0)
            {
                Constants.isDropEngineToZeroToday = 1;
            }
            Constants.energyUsedToday += energy;
            Constants.SaveEnergy();
            UpdateText();
            Constants.isEnless.Value = 0;
            Constants.isplayonline.Value = 0;
            Constants.currentLevel.Value = level;
            Constants.levelLose = level;
            LoadingScreen.SCENE = "GamePlay";
            Application.LoadLevel("Loading");
        }
        else
        {
            DialogSocial.instance.ShowDialog("Not enough Energy to play!");
        }
    }

    void BackClick()
    {
        SoundController.instance.PlaySound(8);
        SceneManager.LoadScene("Menu");
    }
}
