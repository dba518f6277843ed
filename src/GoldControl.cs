/*
 * Drives the gold shop panel. It opens and closes with the same animations as the crystal panel,
 * trades crystals for gold in three fixed packs, and offers a rewarded video for gold. Each
 * purchase checks the crystal balance, deducts the cost, adds the gold and saves both values right
 * away. It clears the isReduce10Percent flag, refreshes the top bar when one exists and shows a
 * dialog with the result. The video option uses the same remaining-view counter as the crystal
 * panel, so views spent in either panel reduce what is left for both.
 */
using UnityEngine;
using UnityEngine.UI;
using com.miralio.sdkminigame;

public class GoldControl : MonoBehaviour
{
    public Animator ani;

    public bool isOpen;

    /// <summary>
    /// Prices in crystals for packs 1, 2 and 3, which give 5000, 10000 and 15000 gold.
    /// </summary>
    private int costGold1 = 40;
    private int costGold2 = 70;
    private int costGold3 = 100;
    // Start is called before the first frame update
    void Start()
    {
        isOpen = false;
    }

    public void open()
    {
        ani.Play("ListItemShopMove");
        isOpen = true;
    }

    public void clickClose()
    {
        isOpen = false;
        ani.Play("ListItemShopIdie");
    }

    /// <summary>
    /// Ids 1 to 3 buy a gold pack and 4 plays a rewarded video; other ids are ignored.
    /// </summary>
    public void clickItem(int id)
    {
        if (id == 1)
        {
            // The check uses greater-or-equal, so a player with exactly 40 crystals can buy pack 1
            // and is left with 0.
            if (Constants.GetCrystal() >= costGold1)
            {
                SDKManager.instance.LogScreenGoogleAnalytics("Buy 5000 Gold pack");
                // The cost is removed by adding a negative amount, and each balance is saved
                // straight after it changes.
                Constants.AddCrystal(-costGold1);
                Constants.SaveCrystal();
                Constants.AddCoin(5000);
                Constants.SaveCoin();
                Constants.isReduce10Percent = false;
                // TopControl may be absent. In that case only the on-screen refresh is skipped,
                // while the purchase itself has already been saved.
                if (TopControl.Instance != null)
                {
                    TopControl.Instance.mainonline.txtgold.text = Constants.GetGold().ToString();
                    TopControl.Instance.mainonline.updateCrystal();
                }
                DialogSocial.instance.ShowDialog("5000 GOLD SUCCESSFULLY RECEIVED !");
            }
            else
            {
                DialogSocial.instance.ShowDialog("You have not enough crystal to buy");
            }
        }
        // Packs 2 and 3 repeat the pack 1 steps with their own cost, gold amount, analytics label
        // and message.
        if (id == 2)
        {
            if (Constants.GetCrystal() >= costGold2)
            {
                SDKManager.instance.LogScreenGoogleAnalytics("Buy 10000 Gold pack");
                Constants.AddCrystal(-costGold2);
                Constants.SaveCrystal();
                Constants.AddCoin(10000);
                Constants.SaveCoin();
                Constants.isReduce10Percent = false;

                if (TopControl.Instance != null)
                {
                    TopControl.Instance.mainonline.txtgold.text = Constants.GetGold().ToString();
                    TopControl.Instance.mainonline.updateCrystal();
                }
                DialogSocial.instance.ShowDialog("10000 GOLD SUCCESSFULLY RECEIVED !");
            }
            else
            {
                DialogSocial.instance.ShowDialog("You have not enough crystal to buy");
            }
        }
        if (id == 3)
        {
            if (Constants.GetCrystal() >= costGold3)
            {
                SDKManager.instance.LogScreenGoogleAnalytics("Buy 15000 Gold pack");
                Constants.AddCrystal(-costGold3);
                Constants.SaveCrystal();
                Constants.AddCoin(15000);
                Constants.SaveCoin();
                Constants.isReduce10Percent = false;

                if (TopControl.Instance != null)
                {
                    TopControl.Instance.mainonline.txtgold.text = Constants.GetGold().ToString();
                    TopControl.Instance.mainonline.updateCrystal();
                }
                DialogSocial.instance.ShowDialog("15000 GOLD SUCCESSFULLY RECEIVED !");
            }
            else
            {
                DialogSocial.instance.ShowDialog("You have not enough crystal to buy");
            }
        }
        if (id == 4)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("ads_show_get_gold");
            // Gold videos use the same counter as the crystal panel's videos.
            if(FIRhelper.Instance.checkCountShowGiftRcvCrystal() > 0)
            {
                ALLATRO.Sdk.Services.Ads.AdManager.onReward callbackReward = (int value) =>
                {
                    // The view is only used up when the reward callback runs, after which 400 gold
                    // is added and saved.
                    FIRhelper.Instance.subCountShowGiftRcvCrystal();
                    // cộng gold
                    Constants.AddCoin(400);
                    Constants.SaveCoin();
                    if (TopControl.Instance != null)
                    {
                        TopControl.Instance.mainonline.txtgold.text = Constants.GetGold().ToString();
                        TopControl.Instance.mainonline.updateCrystal();
                    }

                };
                ALLATRO.Sdk.Services.Ads.AdManager.Instance.showCircleReward(callbackReward);
                
            }
            else
            {
                DialogNoticeControl.show("Free", "You have run out of times watch video");
            }
        }
    }
}
