/*
 * A gold offer asset: BuyPackageId logs a click and starts the store purchase for the given SKU,
 * GetPricePackage copies a price label from the purchase controller, and ResultDailyOffer adds
 * gold.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackGold1")]
public class PackGold1 : LevelOffer
{
    public PackGold1()
	{	
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer Gold 1");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_Gold1;
    }

    public override void ResultDailyOffer()
    {
        // Read, add, write: with 5000 gold, item becomes 15000, which is stored with SetGold and
        // mirrored into lastCoin.
        int item = Constants.GetGold();
        item += 10000;
        Constants.SetGold(item);
        Constants.lastCoin.Value = item;
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer Gold 1 successful", string.Empty);
        }
    }
}
