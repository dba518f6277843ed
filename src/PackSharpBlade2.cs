/*
 * A plane offer asset: buying logs a click and forwards the SKU to the purchase controller, the
 * price label comes from that controller, and the reward unlocks plane index 2 at level 2.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackSharpBlade2")]
public class PackSharpBlade2 : LevelOffer {
    public PackSharpBlade2()
    {
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer SharpBlade Level 2");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_SharpBlade2;
    }

    public override void ResultDailyOffer()
    {
        // Both writes for index 2 finish before CheckActive runs, and the menu refresh is skipped
        // when no listener instance exists.
        Constants.SetLockPlane(2, 1);
        Constants.SetLevelPlane(2, 2);
        if (MenuEventListener.instance != null)
        {
            MenuEventListener.instance.CheckActive();
        }
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer SharpBlade Level 2 successful", string.Empty);
        }
    }
}
