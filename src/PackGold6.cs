/*
 * Gold offer asset: buying logs a click when the SDK manager exists and forwards the SKU to the
 * purchase controller; the price label comes from that controller; the reward adds 500000 gold.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackGold6")]
public class PackGold6 : LevelOffer
{
    public PackGold6()
    {
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer Gold 6");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_Gold10;
    }

    public override void ResultDailyOffer()
    {
        // For 40000 gold the new total is 540000, written through SetGold and into lastCoin.
        int item = Constants.GetGold();
        item += 500000;
        Constants.SetGold(item);
        Constants.lastCoin.Value = item;
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer Gold 6 spaceship successful", string.Empty);
        }
    }
}
