/*
 * A plane offer asset: buying logs a click and forwards the SKU to the purchase controller, the
 * price label is read from that controller, and the reward unlocks plane index 7 at level 5.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackStarfall5")]
public class PackStarfall5 : LevelOffer
{
    public PackStarfall5()
	{ 
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer GLORY Level 5");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_Starfall5;
    }

    public override void ResultDailyOffer()
    {
        // Index 7 gets unlock value 1 and level 5 before the menu listener, if present, is asked
        // to refresh.
        Constants.SetLockPlane(7, 1);
        Constants.SetLevelPlane(7, 5);
        if (MenuEventListener.instance != null)
        {
            MenuEventListener.instance.CheckActive();
        }
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer GLORY Level 5 successful", string.Empty);
        }
    }
}
