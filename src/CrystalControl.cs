/*
 * Drives the crystal shop panel. It plays the open and close animations, fills three price labels
 * from the purchase controller, and sends each item click either to an in-app crystal purchase or
 * to a rewarded video that grants crystals. The video is offered only while a shared counter of
 * remaining free views is above zero.
 */
using UnityEngine;
using UnityEngine.UI;
using com.miralio.sdkminigame;

public class CrystalControl : MonoBehaviour
{
    public Animator ani;

    /// <summary>
    /// Set by open and clickClose alongside the animation, so other code can read whether the panel
    /// is showing.
    /// </summary>
    public bool isOpen;

    public Text buyCrystal1;
    public Text buyCrystal2;
    public Text buyCrystal3;

    private void Start()
    {
        isOpen = false;

        // The labels are copied once at Start, so later changes to the controller's text are not
        // shown until the object starts again.
        buyCrystal1.text = InAppPurchaseController.instance.textCrystal1;
        buyCrystal2.text = InAppPurchaseController.instance.textCrystal2;
        buyCrystal3.text = InAppPurchaseController.instance.textCrystal3;
    }

    public void open()
    {
        isOpen = true;
        ani.Play("ListItemShopMove");
    }

    public void clickClose()
    {
        ani.Play("ListItemShopIdie");
        isOpen = false;
    }

    /// <summary>
    /// Ids 1 to 3 start a purchase and 4 starts a rewarded video; any other id does nothing.
    /// </summary>
    public void clickItem(int id)
    {
        if (id == 1)
        {
            InAppPurchaseController.instance.BuyCrystal1();
        }
        if (id == 2)
        {
            InAppPurchaseController.instance.BuyCrystal2();
        }
        if (id == 3)
        {
            InAppPurchaseController.instance.BuyCrystal3();
        }
        if (id == 4)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("ads_show_get_crystal");
			
            // The remaining view count is checked before showing the ad, but it is only reduced
            // inside the reward callback, so an ad that gives no reward does not use up a view.
            if(FIRhelper.Instance.checkCountShowGiftRcvCrystal() > 0)
            {
                ALLATRO.Sdk.Services.Ads.AdManager.onReward callbackReward = (int value) =>
                {
                    FIRhelper.Instance.subCountShowGiftRcvCrystal();
                    // Each watched video adds 5 crystals, saves them at once and refreshes the
                    // crystal display.
                    Constants.AddCrystal(5);
                    Constants.SaveCrystal();
                    TopControl.Instance.mainonline.updateCrystal();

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
