/*
 * A daily treasure offer asset: buying passes the SKU to the purchase controller, the price label
 * comes from that controller, and the reward adds 10000 coins and 200 crystals.
 */
using UnityEngine;

[CreateAssetMenuAttribute(menuName = "DailyOffer/TreasurePack")]
public class TreasurePack : DailyOffer
{

    public TreasurePack()
    {
    }

    public override void BuyPackageId(string skuID)
    {
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPriceTreasure;
    }

    public override void ResultDailyOffer()
    {
        Constants.AddCoin(10000);
        Constants.SaveCoin();
        Constants.AddCrystal(200);
        Constants.SaveCrystal();
    }

}
