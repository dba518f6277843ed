/*
 * Sets the Facebook and Twitter share button labels and crystal icons each time the share panel is
 * shown. The wording depends on which scene listener exists and on either the stored share counts
 * or the double-reward flag. UpdateText refreshes the labels later, after the reward flag changes
 * during play.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ALLATRO.Sdk.Services.Ads;

public class PanelShareImage : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at the most recently awakened panel.
    /// </summary>
    public static PanelShareImage instance;


    public GameObject iconFbCrystal, iconTwitterCrystal;

    public Text txtFb, txtTwitter;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
#pragma warning disable CS0618 // Type or member is obsolete
        // The bottom banner is hidden each time the panel opens; nothing here shows it again.
        AdManager.Instance.HideBanner(ConstantG2.TypeBanner.BOTTOM);
#pragma warning restore CS0618 // Type or member is obsolete
        if (MenuEventListener.instance != null)
        {
            // In the menu, a stored count of 0 selects the reward label and crystal icon, and any
            // other value selects the plain share label.
            if (Constants.GetShareFbImage() == 0)
            {
                txtFb.text = "FACEBOOK RECEIVE 2";
                iconFbCrystal.SetActive(true);
            }

            else
            {
                txtFb.text = "SHARE ON FACEBOOK";
                iconFbCrystal.SetActive(false);
            }

            if (Constants.GetShareTwitterImage() == 0)
            {
                txtTwitter.text = "TWITTER RECEIVE 2";
                iconTwitterCrystal.SetActive(true);
            }
            else
            {
                txtTwitter.text = "SHARE ON TWITTER";
                iconTwitterCrystal.SetActive(false);
            }
        }

        else if (GamePlayEventListener.instance != null)
        {
            iconFbCrystal.SetActive(false);
            iconTwitterCrystal.SetActive(false);
            // During play the icons stay hidden; once isX2Reward is true the labels drop the x2
            // offer.
            if (Constants.isX2Reward)
            {
                txtFb.text = "SHARE ON FACEBOOK";
                txtTwitter.text = "SHARE ON TWITTER";
            }

            else
            {
                txtFb.text = "FACEBOOK RECEIVE x2";
                txtTwitter.text = "TWITTER RECEIVE x2";
            }
        }
    }

    public void UpdateText()
    {
        // Gives the same labels as the gameplay branch of OnEnable but does not touch the icons.
        if (Constants.isX2Reward)
        {
            txtFb.text = "SHARE ON FACEBOOK";
            txtTwitter.text = "SHARE ON TWITTER";
        }
        else
        {
            txtFb.text = "FACEBOOK RECEIVE x2";
            txtTwitter.text = "TWITTER RECEIVE x2";
        }
    }
}
