/*
 * Gold offer asset: the click is logged and the SKU forwarded to the purchase controller, the
 * price text is read from that controller, and the reward adds 250000 gold to the stored total.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackGold5")]
public class PackGold5 : LevelOffer
{
    public PackGold5()
	{
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer Gold 5");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_Gold5;
    }

    public override void ResultDailyOffer()
    {
        // With 10000 gold, item becomes 260000; SetGold and lastCoin both receive that value.
        int item = Constants.GetGold();
        item += 250000;
        Constants.SetGold(item);
        Constants.lastCoin.Value = item;
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer Gold 5 spaceship successful", string.Empty);
        }
    }
}
