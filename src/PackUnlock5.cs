/*
 * An unlock offer asset: buying logs a click and forwards the SKU to the purchase controller, and
 * the reward sets the unlock value to 1 for five plane indices, then asks the menu listener to
 * refresh.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackUnlock5")]
public class PackUnlock5 : LevelOffer {
    public PackUnlock5()
	{
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer Unlock 5 Spaceship");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_Unlock5;
    }

    public override void ResultDailyOffer()
    {
        // Indices 7, 8, 4, 9 and 3 are unlocked without changing their levels, and CheckActive
        // runs after all five writes.
        Constants.SetLockPlane(7, 1);
        Constants.SetLockPlane(8, 1);
        Constants.SetLockPlane(4, 1);
        Constants.SetLockPlane(9, 1);
        Constants.SetLockPlane(3, 1);
        if (MenuEventListener.instance != null)
        {
            MenuEventListener.instance.CheckActive();
        }
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer Unlock 5 Spaceship successful", string.Empty);
        }
    }
}
