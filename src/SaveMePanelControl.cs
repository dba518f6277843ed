/*
 * Shows the revive offer after the plane is lost, with a 10 second countdown, a crystal price and,
 * when allowed, a rewarded video. Paying restores energy and shield and resumes play. Declining,
 * pressing Escape or letting the timer run out sets Constants.lose instead. Constants.isSaveMe is
 * true while the panel is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class SaveMePanelControl : MonoBehaviour
{

    public GameObject plane;
    public Button save;
    public Button noSave;
    public GameObject btnWatchAd;
    public Text timer;
    public Text costTxt;
    public GameObject popupNotEnough;
    const int BASE_COST = 10;
    /// <summary>
    /// The cost grows with the number of revives already bought: 0 gives 1 crystal, 1 gives 10 and
    /// 3 gives 30.
    /// </summary>
    int costSaveMe;

    public Image countdown;
    /// <summary>
    /// Cleared when a video reward arrives, which freezes the countdown so the timeout cannot fire
    /// while the reward is handled.
    /// </summary>
    bool isRunTime;

    float waitTime = 5.5f;

    // Use this for initialization
    void Start()
    {
        save.onClick.AddListener(() =>
        {
            SaveClick();
        });
        noSave.onClick.AddListener(() =>
        {
            NoSaveClick();
        });
    }

    void OnEnable()
    {
        Constants.TypeTabTop = RewardedAdsType.SAVEME;
        isRunTime = true;
        if (!GamePlayEventListener.instance.isShowWatchAd)
        {
            btnWatchAd.SetActive(true);
        }
        else
        {
            btnWatchAd.SetActive(false);
        }
        // Replaces the field's initial 5.5, so the countdown starts at 10 seconds; the fill is
        // divided by the same 10.
        waitTime = 10;
        Constants.isSaveMe = true;
        if (Constants.totalSaveMe == 0)
        {
            costSaveMe = 1;
        }
        else
        {
            costSaveMe = BASE_COST * Constants.totalSaveMe;
        }
        costTxt.text = costSaveMe.ToString();
    }

    private void SaveClick()
    {
        // Paying also increments totalSaveMe and countSaveMe, so the next offer costs more.
        if (Constants.lastCrystal >= costSaveMe)
        {

            plane.SetActive(true);
            MyPlaneController.instance.CheckBullet();
            MyPlaneController.instance.onStayDmg = false;
            Constants.isRestartFire = true;
            // isRestartFire stays true for one second after the revive.
            StartCoroutine(WaitRestartShot());
            MyPlaneController.instance.energy = MyPlaneController.instance.totalEnergy;
            MyPlaneController.instance.UpdateEnergy(-MyPlaneController.instance.totalEnergy);
            Constants.lastCrystal.Value -= costSaveMe;
            Constants.AddCrystal(0);
            gameObject.SetActive(false);
            Constants.isGamePaused = false;
            Time.timeScale = 1;
            Constants.totalSaveMe.Value++;
            Constants.countSaveMe.Value++;
            Constants.isMoveMap = true;
            GamePlayEventListener.instance.SetValueShield();
            MyPlaneController.instance.totalShield = Constants.shield;
            MyPlaneController.instance.shield.SetActive(true);
        }
        else
        {
            popupNotEnough.SetActive(true);
        }
    }

    public void WatchAds()
    {
        Constants.TypeTabTop = RewardedAdsType.SAVEME;
        // Only the Unity Ads "rewardedVideo" placement is checked. On reward, the reward count
        // rises and SaveMeAds runs half a second later.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            NAdManager.Instance.ShowAdRewardUnity(() =>
            {
                GamePlayEventListener.instance.countRewardSaveMe++;
                StartCoroutine(WaitRewardAd());
            });
        }
        else
        {
            DialogSocial.instance.ShowDialog("FAILED TO LOAD VIDEO !");
        }
    }

    IEnumerator WaitRewardAd()
    {
        isRunTime = false;
        yield return new WaitForSeconds(0.5f);
        GamePlayEventListener.instance.SaveMeAds();
    }

    IEnumerator WaitRestartShot()
    {
        yield return new WaitForSeconds(1.0f);
        Constants.isRestartFire = false;
    }

    void OnDisable()
    {
        Constants.isSaveMe = false;
        popupNotEnough.SetActive(false);
    }

    private void NoSaveClick()
    {
        gameObject.SetActive(false);

        Time.timeScale = 1;
        Constants.lose = true;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) || waitTime < 0)
        {
            gameObject.SetActive(false);

            Time.timeScale = 1;
            Constants.lose = true;
        }
        if (isRunTime)
        {
            if (gameObject.activeInHierarchy)
            {
                waitTime -= Time.deltaTime;
                // Example: 7.3 seconds left gives a fill of 0.73 and shows 7, since the int cast
                // truncates.
                countdown.fillAmount = waitTime / 10f;

            }
            timer.text = ((int)waitTime).ToString();
        }
    }

}
