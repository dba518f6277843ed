/*
 * Drives the in-game pause menu: resume, retry, quit with confirmation, sound and vibration
 * toggles, hand layout and control type. Start wires the buttons and copies the PlayerPrefs keys
 * "sound", "Vibration", "Control" and "ControlType" into button sprites and Constants.controlType,
 * and each handler writes its preference back. Enabling the panel stops map movement; disabling it
 * restarts movement and closes the quit confirmation. Handlers that leave the pause set
 * Time.timeScale to 1 and unpause audio only when the sound preference is on, so a player who
 * muted sound stays muted.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ALLATRO.Sdk.Services.Ads;
public class PauseControll : MonoBehaviour
{

    /// <summary>
    /// close, resume, retry, quit, yes and no are null-checked before wiring. leftHand, rightHand,
    /// controlType1 and controlType2 are used directly in Start, and sound and vibration in Awake,
    /// so all of these must be assigned.
    /// </summary>
    public Button close, resume, retry, quit, sound, vibration, leftHand, rightHand, yes, no;
    public Sprite controlEnable;
    public Sprite controlDisable;
    public GameObject quitPanel;
    Image imgSound;
    Image imgVibration;
    Image imgLeftHand;
    Image imgRightHand;

    /// <summary>
    /// soundOn and soundOff are also used for the vibration toggle.
    /// </summary>
    public Sprite soundOn, soundOff, activeControl, notActiveControl;

    public RectTransform panelControl;
    public Transform leftPos, rightPos;

    Vector3 posLeftHand;
    Vector3 posRightHand;

    public Button controlType1, controlType2;

    Vector3 rightPanelPos = new Vector3(-11.7f, 543.0f, 0);

    Vector2 anchorVector;

    void Awake()
    {
        // The Images are cached once so the toggle handlers can swap sprites without repeated
        // lookups.
        imgSound = sound.GetComponent<Image>();
        imgVibration = vibration.GetComponent<Image>();
        imgLeftHand = leftHand.GetComponent<Image>();
        imgRightHand = rightHand.GetComponent<Image>();

    }

    // Use this for initialization
    void Start()
    {
        if (close != null)
        {
            close.onClick.AddListener(() =>
            {
                closeClick();
            });
        }

        controlType1.onClick.AddListener(() =>
        {
            ControlType1Click();
        });

        controlType2.onClick.AddListener(() =>
        {
            ControlType2Click();
        });

        if (resume != null)
        {
            resume.onClick.AddListener(() =>
            {
                resumeClick();
            });
        }

        if (retry != null)
        {
            retry.onClick.AddListener(() =>
            {
                retryClick();
            });
        }

        if (quit != null)
        {
            quit.onClick.AddListener(() =>
            {
                quitClick();
            });
        }

        if (yes != null)
        {
            yes.onClick.AddListener(() =>
            {
                yesClick();
            });
        }

        if (no != null)
        {
            no.onClick.AddListener(() =>
            {
                noClick();
            });
        }

        leftHand.onClick.AddListener(() =>
        {
            LeftHandActive();
        });

        rightHand.onClick.AddListener(() =>
        {
            RightHandActive();
        });

        // With a default of 1, a fresh install shows vibration and sound as on.
        if (PlayerPrefs.GetInt("Vibration", 1) == 1)
        {
            imgVibration.sprite = soundOn;
        }
        else
        {
            imgVibration.sprite = soundOff;
        }

        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            imgSound.sprite = soundOn;
        }
        else
        {
            imgSound.sprite = soundOff;
        }

        // "Control" reads as 0 when never saved and falls to the else branch, so the right hand
        // shows as active until the player picks left (stored as 1) or right (stored as 2).
        if (PlayerPrefs.GetInt("Control") == 1)
        {
            imgLeftHand.sprite = activeControl;
            imgRightHand.sprite = notActiveControl;
        }
        else
        {
            imgRightHand.sprite = activeControl;
            imgLeftHand.sprite = notActiveControl;
        }

        // "ControlType" defaults to 1, so control type 2 is selected on first run.
        // Constants.controlType is set here as well, so gameplay matches the shown choice before
        // any click.
        if (PlayerPrefs.GetInt("ControlType", 1) == 0)
        {
            controlType1.GetComponent<Image>().sprite = controlEnable;
            controlType2.GetComponent<Image>().sprite = controlDisable;
            Constants.controlType = 0;
        }

        else
        {
            controlType2.GetComponent<Image>().sprite = controlEnable;
            controlType1.GetComponent<Image>().sprite = controlDisable;
            Constants.controlType = 1;
        }

        // In online play retry is hidden, and quit and resume are moved to x = -100 and x = 100.
        if (Constants.isplayonline == IS_PLAY_ONLINE.ON)
        {
            retry.gameObject.SetActive(false);
            quit.GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, quit.GetComponent<RectTransform>().anchoredPosition.y);
            resume.GetComponent<RectTransform>().anchoredPosition = new Vector2(100, quit.GetComponent<RectTransform>().anchoredPosition.y);
        }

        // Endless mode also hides retry, but here the other buttons are not moved.
        if(Constants.isEnless.Value == 1)
        {
            retry.gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        // Map scrolling is stopped while the pause panel is visible and is resumed in OnDisable,
        // however the panel gets closed.
        Constants.isMoveMap = false;
    }

    void OnDisable()
    {
        Constants.isMoveMap = true;
        if (quitPanel != null)
        {
            quitPanel.SetActive(false);
        }
    }

    void LeftHandActive()
    {
        imgLeftHand.sprite = activeControl;
        imgRightHand.sprite = notActiveControl;
        PlayerPrefs.SetInt("Control", 1);
        if (panelControl != null)
        {
            // Reparenting puts the control panel under the chosen anchor, and zeroing
            // anchoredPosition snaps it onto that anchor.
            panelControl.SetParent(leftPos);
            panelControl.anchoredPosition = Vector3.zero;
        }
    }

    void RightHandActive()
    {
        imgRightHand.sprite = activeControl;
        imgLeftHand.sprite = notActiveControl;
        PlayerPrefs.SetInt("Control", 2);
        if (panelControl != null)
        {
            panelControl.SetParent(rightPos);
            panelControl.anchoredPosition = Vector3.zero;
        }
    }

    void ControlType1Click()
    {
        controlType1.GetComponent<Image>().sprite = controlEnable;
        controlType2.GetComponent<Image>().sprite = controlDisable;
        PlayerPrefs.SetInt("ControlType", 0);
        Constants.controlType = 0;
    }

    void ControlType2Click()
    {
        controlType2.GetComponent<Image>().sprite = controlEnable;
        controlType1.GetComponent<Image>().sprite = controlDisable;
        PlayerPrefs.SetInt("ControlType", 1);
        Constants.controlType = 1;
    }


    void closeClick()
    {
        if (quitPanel != null)
        {
            quitPanel.SetActive(false);
        }
        gameObject.SetActive(false);
        // This only undoes a pause that froze time; if timeScale is already nonzero, audio and the
        // paused flag are left as they are.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
            if (PlayerPrefs.GetInt("sound", 1) == 1)
            {
                AudioListener.pause = false;
            }
            Constants.isGamePaused = false;
        }
    }

    void resumeClick()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioListener.pause = false;
        }
        gameObject.SetActive(false);

        Time.timeScale = 1;
        Constants.isGamePaused = false;
    }

    void retryClick()
    {
        // If no quest loader exists, the click does nothing.
        if (LoadJsonQuest.instance != null)
        {
            // Retry costs the quest's energy again. Example: with 7 energy and a quest cost of 5,
            // 2 is left and 5 is added to energyUsedToday; reaching 0 or below also sets
            // isDropEngineToZeroToday.
            if (Constants.energyToPlay.Value >= LoadJsonQuest.instance.quest.energy)
            {
                GamePlayEventListener.instance.RightCanvas.SetActive(false);
                Constants.energyToPlay.Value -= LoadJsonQuest.instance.quest.energy;
                if (Constants.energyToPlay <= 0)
                {
                    Constants.isDropEngineToZeroToday = 1;
                }
                Constants.energyUsedToday += LoadJsonQuest.instance.quest.energy;
                if (DailyMissionController.instance != null)
                {
                    DailyMissionController.instance.UpdateMissionProgress();
                    DailyMissionController.instance.UpdateNotification();
                }
                // Energy is saved before the scene reload so the deduction persists.
                Constants.SaveEnergy();
                Application.LoadLevel("GamePlay");
                Time.timeScale = 1;
                // Audio is unpaused only if it was paused and the sound preference is on.
                if (AudioListener.pause && PlayerPrefs.GetInt("sound", 1) == 1)
                {
                    AudioListener.pause = false;
                }
                gameObject.SetActive(false);
            }
            else
            {
                // Stores the shortfall for the not-enough popup; for example, a cost of 5 with 3
                // energy gives 2.
                SocialController.instance.energyEnough = LoadJsonQuest.instance.quest.energy - Constants.energyToPlay;
                GamePlayEventListener.instance.popupNotEnough.SetActive(true);
            }
        }
    }

    void quitClick()
    {
        // Time.timeScale is not changed here, so the game stays frozen from the pause, and audio
        // is paused while the confirmation is up.
        quitPanel.SetActive(true);
        AudioListener.pause = true;
        Constants.isGamePaused = true;
    }

    /// <summary>
    /// The toggle is based on the stored preference, not on the live AudioListener.pause state,
    /// which the quit panel also pauses.
    /// </summary>
    public void soundClick()
    {

        if (PlayerPrefs.GetInt("sound", 1) == 0)
        {
            AudioListener.pause = false;
            imgSound.sprite = soundOn;
            PlayerPrefs.SetInt("sound", 1);
        }
        else
        {
            AudioListener.pause = true;
            imgSound.sprite = soundOff;
            PlayerPrefs.SetInt("sound", 0);
        }

    }

    public void vibrationClick()
    {
        if (PlayerPrefs.GetInt("Vibration", 1) == 1)
        {
            PlayerPrefs.SetInt("Vibration", 0);
            imgVibration.sprite = soundOff;
        }
        else
        {
            PlayerPrefs.SetInt("Vibration", 1);
            imgVibration.sprite = soundOn;
        }


    }

    void yesClick()
    {
        // Confirming quit resets Constants and saves coins, crystals, energy and items, then
        // leaves for the Menu scene, using the fade helper when one exists.
        Constants.ResetAll();
        Constants.SaveCoin();
        Constants.SaveCrystal();
        Constants.SaveEnergy();
        Constants.SaveItem();

        GamePlayEventListener.instance.RightCanvas.SetActive(false);


        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioListener.pause = false;
        }
        if (SceneFading.Instance != null)
        {
            SceneFading.Instance.LoadLevel("Menu");
        }
        else
        {
            SceneManager.LoadScene("Menu");
        }
        SoundController.instance.StopAllSound();
        SoundController.instance.PlaySound(8);
        // An interstitial is shown only once levelLose reaches the configured threshold; its
        // argument is true offline and false online. In online play the score data is posted first
        // when listScore holds at least half of timePlay, by integer division: a timePlay of 9
        // needs 4 entries.
        if (Constants.levelLose >= FIRhelper.Instance.levelShowAds)
        {
            if (Constants.isplayonline == IS_PLAY_ONLINE.ON && OnlineManager.getInstance().dataplay.listScore.Count >= OnlineManager.getInstance().timePlay / 2)
            {
                FIRhelper.Instance.postData(OnlineManager.getInstance().dataplay);
            }
            AdManager.Instance.showCircleInterstitial(Constants.isplayonline == IS_PLAY_ONLINE.OFF ? true : false);
        }
    }

    void noClick()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioListener.pause = false;
        }

        // Declining closes both the confirmation and the pause panel and resumes play.
        quitPanel.SetActive(false);
        gameObject.SetActive(false);
        Constants.isGamePaused = false;
        Time.timeScale = 1;
    }

}
