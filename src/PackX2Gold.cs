/*
 * A gold-doubling offer asset: buying logs a click and forwards the SKU to the purchase
 * controller, the price label comes from that controller, and the reward stores the X2 gold flag
 * as 1.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackX2Gold")]
public class PackX2Gold : LevelOffer
{
    public PackX2Gold()
	{
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer X2 Gold");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_x2Gold;
    }

    public override void ResultDailyOffer()
    {
        // Sets a stored flag rather than adding any gold at this point.
        Constants.SetX2Gold(1);
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer X2 Gold Successful", string.Empty);
        }
    }
}
