/*
 * A mixed offer asset: the purchase path logs a click and forwards the SKU to the purchase
 * controller, the price label is read from that controller, and the reward adds 25000 gold plus 5
 * each of rocket, support and shield items.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackGoldX5Item")]
public class PackGoldX5Item : LevelOffer
{
    public PackGoldX5Item()
    {
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer Gold + x5 Item");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_Gold_x5Item;
    }

    public override void ResultDailyOffer()
    {
        int item = Constants.GetGold();
        item += 25000;
        Constants.SetGold(item);
        Constants.lastCoin.Value = item;

        // Each item count is read, raised by 5 and written back on its own, so 3 rockets become 8;
        // unlike the gold, none of these item updates touches lastCoin.
        int rocket = Constants.GetRocket();
        rocket += 5;
        Constants.SetRocket(rocket);
        int support = Constants.GetSupport();
        support += 5;
        Constants.SetSupport(support);
        int shield = Constants.GetShield();
        shield += 5;
        Constants.SetShield(shield);
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer Gold + x5 Item Successful", string.Empty);
        }
    }
}
