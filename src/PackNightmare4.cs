/*
 * A plane offer asset: buying logs a click and passes the SKU to the purchase controller, and the
 * reward unlocks plane index 4 at level 5, then asks the menu listener to refresh.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackNightmare4")]
public class PackNightmare4 : LevelOffer {
    public PackNightmare4()
    {
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer Nightmare Level 4");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_Nightmare4;
    }

    public override void ResultDailyOffer()
    {
        // SetLockPlane gets value 1 and SetLevelPlane level 5 for the same index 4, and
        // CheckActive runs only after both are stored.
        Constants.SetLockPlane(4, 1);
        Constants.SetLevelPlane(4, 5);

        if (MenuEventListener.instance != null)
        {
            MenuEventListener.instance.CheckActive();
        }
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer Nightmare Level 4 Successful", string.Empty);
        }
    }
}
