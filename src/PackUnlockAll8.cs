/*
 * An unlock offer asset: buying logs a click and forwards the SKU to the purchase controller, and
 * the reward unlocks planes 7, 8, 4, 9 and 3 and sets each of them to level 8 before the menu
 * refresh.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackUnlockAll8")]
public class PackUnlockAll8 : LevelOffer {
    public PackUnlockAll8()
	{
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer Unlock All");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtPack_UnlockAll8;
    }

    public override void ResultDailyOffer()
    {
        // All five unlocks are written first and then the five level writes, so both changes are
        // stored for all five indices before CheckActive is called.
        Constants.SetLockPlane(7, 1);
        Constants.SetLockPlane(8, 1);
        Constants.SetLockPlane(4, 1);
        Constants.SetLockPlane(9, 1);
        Constants.SetLockPlane(3, 1);
        Constants.SetLevelPlane(7, 8);
        Constants.SetLevelPlane(8, 8);
        Constants.SetLevelPlane(4, 8);
        Constants.SetLevelPlane(9, 8);
        Constants.SetLevelPlane(3, 8);
        if (MenuEventListener.instance != null)
        {
            MenuEventListener.instance.CheckActive();
        }
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer Unlock All Successful", string.Empty);
        }
    }
}
