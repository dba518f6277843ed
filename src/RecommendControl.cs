/*
 * Runs a recommendation popup that offers either the shop or a rewarded video for the resource tab
 * in Constants.TypeTabTop: energy, gold or crystal. Each time the popup is enabled, CheckShowVideo
 * enables the video button only when a rewarded ad is loaded and that tab's stored watch count is
 * below 5. OpenVideo shows the ad, raises the matching count and checks again, so the button turns
 * grey after the fifth watch. OpenShop hides the menu canvases and plays the shop animations for
 * the same tab.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using com.miralio.sdkminigame;
public class RecommendControl : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; the most recently awakened instance wins.
    /// </summary>
    public static RecommendControl instance;

    public Button btnShop;
    public Button btnVideo;
    public Button btnClose;
    public GameObject popup;
    public GameObject newTag;
    public GameObject greyOvelay;
    public Transform slideItemContent;
    /// <summary>
    /// The world position OpenShop moves the item list to for the energy tab; it is set in Start.
    /// </summary>
    private Vector3 posContentEnergy;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        btnShop.onClick.AddListener(() =>
        {
            OpenShop();
        });
        btnVideo.onClick.AddListener(() =>
        {
            OpenVideo();
        });
        btnClose.onClick.AddListener(() =>
        {
            CloseRecommend();
        });
        posContentEnergy = new Vector3(3.2f, 6.3f, 1);
    }

    void OnEnable()
    {
        CheckShowVideo();
    }

    public void CheckShowVideo()
    {
#pragma warning disable CS0618 // Type or member is obsolete
        if (ALLATRO.Sdk.Services.Ads.AdManager.Instance.isLoadedReward())
#pragma warning restore CS0618 // Type or member is obsolete
        {
            // Example: a stored energy watch count of 4 enables the button, and 5 or more disables
            // it. If an ad is loaded but the tab is none of the three types, no branch runs and
            // the button keeps its previous state.
            if (Constants.TypeTabTop == RewardedAdsType.ENERGY)
            {
                if (Constants.GetWatchEnergy() < 5)
                {
                    ShowVideoButton(true);
                }
                else
                {
                    ShowVideoButton(false);
                }
            }
            if (Constants.TypeTabTop == RewardedAdsType.GOLD)
            {
                if (Constants.GetWatchGold() < 5)
                {
                    ShowVideoButton(true);
                }
                else
                {
                    ShowVideoButton(false);
                }
            }
            if (Constants.TypeTabTop == RewardedAdsType.CRYSTAL)
            {
                if (Constants.GetWatchCrystal() < 5)
                {
                    ShowVideoButton(true);
                }
                else
                {
                    ShowVideoButton(false);
                }
            }
        }
        else
        {
            ShowVideoButton(false);
        }
    }

    public void ShowVideoButton(bool isShown)
    {
        // Logged on every call, whether the button ends up enabled or disabled.
        SDKManager.instance.LogScreenGoogleAnalytics("View Reward Video");
        if (isShown)
        {
            // The new tag and grey overlay are set opposite to each other in both branches, so
            // exactly one is visible.
            btnVideo.interactable = true;
            newTag.SetActive(true);
            greyOvelay.SetActive(false);
        }
        else if (!isShown)
        {
            btnVideo.interactable = false;
            newTag.SetActive(false);
            greyOvelay.SetActive(true);
        }
    }

    void OpenInvite()
    {
        // When the tab's invite value is 0, a list of 10 random friends is requested and a loading
        // panel is shown; otherwise a popup says the gift was received.
        if (Constants.TypeTabTop == RewardedAdsType.ENERGY)
        {
            if (Constants.GetInviteEnergy() == 0)
            {
                SDKManager.instance.GetListInviteFriendsRandom(10);
                SocialController.instance.OpenPanelLoading();

            }
            else
            {
                UIListItem.instance.popupSuccess.SetActive(true);
                UIListItem.instance.txtSuccessContent.text = "You received this energy gift !";
            }
        }
        if (Constants.TypeTabTop == RewardedAdsType.GOLD)
        {
            if (Constants.GetInviteGold() == 0)
            {
                SDKManager.instance.GetListInviteFriendsRandom(10);
                SocialController.instance.OpenPanelLoading();

            }
            else
            {
                UIListItem.instance.popupSuccess.SetActive(true);
                UIListItem.instance.txtSuccessContent.text = "You received this gold gift !";
            }
        }
        if (Constants.TypeTabTop == RewardedAdsType.CRYSTAL)
        {
            if (Constants.GetInviteCrystal() == 0)
            {
                SDKManager.instance.GetListInviteFriendsRandom(10);
                SocialController.instance.OpenPanelLoading();

            }
            else
            {
                UIListItem.instance.popupSuccess.SetActive(true);
                UIListItem.instance.txtSuccessContent.text = "You received this crystal gift !";
            }
        }
    }

    /// <summary>
    /// The watch count is raised only when the ad call reports that it was shown. The count is
    /// re-read from storage, incremented, then saved, and the button is checked again against the
    /// limit of 5 in CheckShowVideo.
    /// </summary>
    void OpenVideo()
    {
#pragma warning disable CS0618 // Type or member is obsolete
        // A null callback is passed, so the counting below depends only on the returned flag.
        bool shown = ALLATRO.Sdk.Services.Ads.AdManager.Instance.showCircleReward(null);
#pragma warning restore CS0618 // Type or member is obsolete

        if (!shown)
        {
            return;
        }

        if (Constants.TypeTabTop == RewardedAdsType.ENERGY)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Watch video energy");
            // Each counter is re-read from storage before incrementing, so the increment starts
            // from the saved value rather than from whatever the static field held.
            Constants.numberWatchEnergy = Constants.GetWatchEnergy();
            Constants.numberWatchEnergy++;
            Constants.SetWatchEnergy(Constants.numberWatchEnergy);
        }
        if (Constants.TypeTabTop == RewardedAdsType.GOLD)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Watch video gold");
            Constants.numberWatchGold = Constants.GetWatchGold();
            Constants.numberWatchGold++;
            Constants.SetWatchGold(Constants.numberWatchGold);
        }
        if (Constants.TypeTabTop == RewardedAdsType.CRYSTAL)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Watch video crystal");
            Constants.numberWatchCrystal = Constants.GetWatchCrystal();
            Constants.numberWatchCrystal++;
            Constants.SetWatchCrystal(Constants.numberWatchCrystal);
        }
        // Checking again after saving disables the button as soon as the count reaches 5.
        CheckShowVideo();
    }

    void OpenShop()
    {
        // The spin wheel, the popup and the other menu canvases are hidden, and the item canvas is
        // shown, before the tab's animation starts.
        MenuEventListener.instance.spinWheel.gameObject.SetActive(false);
        popup.SetActive(false);
        MenuEventListener.instance.itemCanvas.SetActive(true);
        MenuEventListener.instance.showCanvas.SetActive(false);
        MenuEventListener.instance.isShopClick = true;
        MenuEventListener.instance.LastCanvas.SetActive(false);
        MenuEventListener.instance.LastUpgradeCanvas.SetActive(false);
        MenuEventListener.instance.itemShop.gameObject.SetActive(false);
        if (Constants.TypeTabTop == RewardedAdsType.ENERGY)
        {
            // Only the energy tab moves the slide content; the gold and crystal lists stay where
            // they are.
            slideItemContent.position = posContentEnergy;
            UIItemControl.instance.animItemBtn.Play("ShopTabMove");
            UIItemControl.instance.animListItem.Play("ListItemShopMove");
            UIItemControl.instance.bgShop.SetActive(true);
            MenuEventListener.instance.isShowPopupItem = true;
        }
        else if (Constants.TypeTabTop == RewardedAdsType.GOLD)
        {
            UIItemControl.instance.animGoldBtn.Play("ShopTabMove");
            UIItemControl.instance.animListGold.Play("ListItemShopMove");
            UIItemControl.instance.bgShop.SetActive(true);
            MenuEventListener.instance.isShowPopupItem = true;
        }
        else if (Constants.TypeTabTop == RewardedAdsType.CRYSTAL)
        {
            UIItemControl.instance.animCrystalBtn.Play("ShopTabMove");
            UIItemControl.instance.animListCrystal.Play("ListItemShopMove");
            UIItemControl.instance.bgShop.SetActive(true);
            MenuEventListener.instance.isShowPopupItem = true;
        }
    }

    void CloseRecommend()
    {
        // Closing only hides the popup; no counts or ad state change.
        popup.SetActive(false);
    }
}
