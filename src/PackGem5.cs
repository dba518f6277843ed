/*
 * A gem offer asset whose BuyPackageId logs a click, when an SDK manager exists, before passing
 * the SKU to the purchase controller; GetPricePackage reads the controller's price text and
 * ResultDailyOffer grants 5000 crystals.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackGem5")]
public class PackGem5 : LevelOffer
{
    public PackGem5()
	{
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer Gem 5");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_Gem5;
    }

    public override void ResultDailyOffer()
    {
        Constants.AddCrystal(5000);
        Constants.SaveCrystal();
        // Payment logging is skipped when no SDK manager instance exists, but the crystals above
        // are still granted.
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer Gem 5 successful", string.Empty);
        }
    }
}
