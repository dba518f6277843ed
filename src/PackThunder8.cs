/*
 * A plane offer asset: buying logs a click and forwards the SKU to the purchase controller, the
 * price label is read from that controller, and the reward unlocks plane index 5 at level 7.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackThunder8")]
public class PackThunder8 : LevelOffer
{
    public PackThunder8()
	{
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer Thunder Level 7");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_Thunder8;
    }

    public override void ResultDailyOffer()
    {
        // Index 5 gets unlock value 1 and level 7 before the menu listener, if present, is asked
        // to refresh.
        Constants.SetLockPlane(5, 1);
        Constants.SetLevelPlane(5, 7);
        if (MenuEventListener.instance != null)
        {
            MenuEventListener.instance.CheckActive();
        }
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer Thunder Level 7 successful", string.Empty);
        }
    }
}
