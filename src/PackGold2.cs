/*
 * Offers a gold package: a click is logged when an SDK manager exists, the SKU goes to the
 * purchase controller, the displayed price comes from that controller, and ResultDailyOffer grants
 * 20000 gold.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackGold2")]
public class PackGold2 : LevelOffer {
    public PackGold2()
	{
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer Gold 2");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_Gold2;
    }

    public override void ResultDailyOffer()
    {
        int item = Constants.GetGold();
        item += 20000;
        Constants.SetGold(item);
        // lastCoin receives the same new total that SetGold stored, for example 1000 + 20000 =
        // 21000.
        Constants.lastCoin.Value = item;
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer Gold 2 successful", string.Empty);
        }
    }
}
