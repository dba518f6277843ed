/*
 * Keeps the running upgrade in PlayerPrefs, so it outlasts the screen and a restart: a non-empty
 * NamePlaneUpgrade marks it running, IndexPlaneUpgrade holds the plane's index and TimeUpgrade its
 * end as DateTime ticks. UpgradeClick writes these three, Update counts down each frame, and
 * SkipClick or the end of the countdown calls UpgradeSuccessful, which clears the name. VideoClick
 * only tags the reward as SKIP_UPGRADE before showing the ad.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The plane upgrade screen. An upgrade takes ParaSocial.TIME_UPGRADE[level] seconds, during which
/// no other plane can be upgraded; crystals (ParaSocial.COST_CRYSTAL_SKIP) or a rewarded video
/// finish it at once. UpgradeSuccessful raises the plane one level.
/// </summary>
public class UIUpgradeControl : MonoBehaviour
{
    public static UIUpgradeControl instance;

    public Animator animMain;
    public Text txtTime;
    public Text txtCostSkip;
    public Button btnUpgrade;
    public Button btnSkip;
    public Button btnVideo;

    void Awake()
    {
        instance = this;
        btnUpgrade.onClick.AddListener(UpgradeClick);
        btnSkip.onClick.AddListener(SkipClick);
        btnVideo.onClick.AddListener(VideoClick);
    }

    int PlaneUpgrading()
    {
        // Gives a zero-based index: the saved one while an upgrade runs, else the current plane's,
        // since currentPlane counts from 1 (plane 3 gives 2).
        return Constants.GetNamePlaneUpgrade() != string.Empty ? PlayerPrefs.GetInt("IndexPlaneUpgrade") : Constants.currentPlane - 1;
    }

    public void SetAnimationMain()
    {
        animMain.Play("Main" + Constants.currentPlane);
    }

    void UpgradeClick()
    {
        int plane = Constants.currentPlane - 1;
        int level = Constants.GetLevelPlane(plane);
        // Only one upgrade runs at a time, and this check comes before anything is written.
        if (Constants.GetNamePlaneUpgrade() != string.Empty)
            return;
        // NumberUpgradePlane takes the 1-based plane number, and a level at or above it is the
        // top.
        if (level >= LoadJsonUpgrade.instance.NumberUpgradePlane(plane + 1))
        {
            DialogSocial.instance.ShowDialog("ALREADY MAXIMUM LEVEL");
            return;
        }
        PlayerPrefs.SetInt("IndexPlaneUpgrade", plane);
        PlayerPrefs.SetString("NamePlaneUpgrade", string.Format("{0} Lv.{1}", LoadJsonUpgrade.instance.namePlane[plane], level));
        // Stores an absolute end time, so level 0 ends TIME_UPGRADE[0] seconds from now.
        PlayerPrefs.SetString("TimeUpgrade", DateTime.Now.AddSeconds(ParaSocial.TIME_UPGRADE[level]).Ticks.ToString());
        txtCostSkip.text = ParaSocial.COST_CRYSTAL_SKIP[level].ToString();
    }

    void Update()
    {
        if (Constants.GetNamePlaneUpgrade() == string.Empty)
            return;
        long end = long.Parse(PlayerPrefs.GetString("TimeUpgrade", "0"));
        // Goes negative once the end has passed, and the text shows zero instead.
        float left = (float)(new DateTime(end) - DateTime.Now).TotalSeconds;
        txtTime.text = NTime.FloatToTime(Mathf.Max(0, left), "#00:00:00");
        // UpgradeSuccessful clears the name, so later frames stop at the first check.
        if (left <= 0)
            UpgradeSuccessful();
    }

    void SkipClick()
    {
        if (Constants.GetNamePlaneUpgrade() == string.Empty)
            return;
        // The level has not been raised yet, so this is the cost UpgradeClick showed.
        int cost = ParaSocial.COST_CRYSTAL_SKIP[Constants.GetLevelPlane(PlaneUpgrading())];
        if (Constants.GetCrystal() < cost)
        {
            DialogSocial.instance.ShowDialog("Not enough crystal to skip!");
            return;
        }
        Constants.AddCrystal(-cost);
        Constants.SaveCrystal();
        UpgradeSuccessful();
    }

    void VideoClick()
    {
        Constants.TypeTabTop = RewardedAdsType.SKIP_UPGRADE;
        ALLATRO.Sdk.Services.Ads.AdManager.Instance.showCircleReward();
    }

    /// <summary>The plane being upgraded (else the current one) goes up one level.</summary>
    public void UpgradeSuccessful()
    {
        int plane = PlaneUpgrading();
        Constants.SetLevelPlane(plane, Constants.GetLevelPlane(plane) + 1);
        PlayerPrefs.SetString("NamePlaneUpgrade", string.Empty);
        txtTime.text = string.Empty;
        MenuEventListener.instance.upgradeExplosion.SetActive(true);
        MenuEventListener.instance.UpdateText();
        MenuEventListener.instance.CheckItemContent();
        IndexPlane.instance.SetInfoIndex();
        IndexPlaneUpdate.instance.SetInfoIndex();
    }
}
