/*
 * A plane offer asset: buying logs a click and hands the SKU to the purchase controller, the price
 * is read from that controller, and the reward unlocks plane index 10 at level 8.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackPhoenix8")]
public class PackPhoenix8 : LevelOffer
{
    public PackPhoenix8()
	{
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer HUNTER GALAXY Level 8");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_Phoenix8;
    }

    public override void ResultDailyOffer()
    {
        // Unlock and level are both written for index 10 before CheckActive asks the menu listener
        // to refresh, when that listener exists.
        Constants.SetLockPlane(10, 1);
        Constants.SetLevelPlane(10, 8);
        if (MenuEventListener.instance != null)
        {
            MenuEventListener.instance.CheckActive();
        }
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer HUNTER GALAXY Level 8 successful", string.Empty);
        }
    }
}
