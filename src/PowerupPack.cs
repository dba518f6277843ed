/*
 * A daily power-up offer asset: buying passes the SKU straight to the purchase controller with no
 * click logging, the price label comes from that controller, and the reward adds 20 each of
 * rocket, support and shield.
 */
using UnityEngine;

[CreateAssetMenuAttribute(menuName = "DailyOffer/PowerUp")]
public class PowerupPack : DailyOffer
{

    public PowerupPack()
    {
    }

    public override void BuyPackageId(string skuID)
    {
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPricePowerUp;
    }

    public override void ResultDailyOffer()
    {
        int item = Constants.GetRocket();
        item += 20;
        Constants.SetRocket(item);
        int support = Constants.GetSupport();
        support += 20;
        Constants.SetSupport(support);
        int shield = Constants.GetShield();
        shield += 20;
        Constants.SetShield(shield);
    }

}
