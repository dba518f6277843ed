/*
 * A gem offer asset: BuyPackageId logs a click event when the SDK manager exists and hands the SKU
 * to the purchase controller, GetPricePackage copies that controller's price text, and
 * ResultDailyOffer grants crystals.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenu(menuName = "LevelOffer/PackGem2")]
public class PackGem2 : LevelOffer
{
    public PackGem2()
	{
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer Gem 2");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_Gem2;
    }

    public override void ResultDailyOffer()
    {
        // Adds 2000 crystals, and SaveCrystal is called only after that increase.
        Constants.AddCrystal(2000);
        Constants.SaveCrystal();
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer Gem 2 Successful", string.Empty);
        }
    }
}
