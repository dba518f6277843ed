/*
 * Gold offer asset whose purchase path logs a click event, if the SDK manager is present, then
 * asks the purchase controller to buy the SKU; its reward adds 100000 gold to the stored total.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackGold4")]
public class PackGold4 : LevelOffer
{
    public PackGold4()
	{
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer Gold 4");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_Gold5;
    }

    public override void ResultDailyOffer()
    {
        // Example: 250 gold becomes 100250, stored by SetGold and copied into lastCoin before the
        // payment log.
        int item = Constants.GetGold();
        item += 100000;
        Constants.SetGold(item);
        Constants.lastCoin.Value = item;
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer Gold 4 Successful", string.Empty);
        }
    }
}
