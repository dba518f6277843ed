/*
 * Offers a gold package: BuyPackageId logs the click and forwards the SKU to the purchase
 * controller, GetPricePackage fills pricePackage from a controller price field, and
 * ResultDailyOffer adds 30000 gold.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackGold3")]
public class PackGold3 : LevelOffer
{
    public PackGold3()
	{   
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer Gold 3");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_Gold2;
    }

    public override void ResultDailyOffer()
    {
        // The grant reads the current gold, adds 30000 and writes the result both through SetGold
        // and into lastCoin, so 0 gold becomes 30000 in both.
        int item = Constants.GetGold();
        item += 30000;
        Constants.SetGold(item);
        Constants.lastCoin.Value = item;
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer Gold 3 Successful", string.Empty);
        }
    }
}
