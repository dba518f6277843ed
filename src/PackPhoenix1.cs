/*
 * A plane offer paid in gold rather than through the store: BuyPackageId spends 300000 gold and
 * reports success to the offer popup, GetPricePackage shows a fixed price, and ResultDailyOffer
 * unlocks plane index 10.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackPhoenix1")]
public class PackPhoenix1 : LevelOffer
{
    public PackPhoenix1()
    {
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer HUNTER GALAXY Level 1");
        }
        // At exactly 300000 gold the check passes and the balance drops to 0; below that amount a
        // dialog is shown and nothing is deducted.
        if (Constants.GetGold() >= 300000)
        {
            int item = Constants.GetGold() - 300000;
            Constants.SetGold(item);
            Constants.lastCoin.Value = item;
            if (PopupOfferController.instance != null)
            {
                PopupOfferController.instance.BuySuccessLevelOffer();
            }
        }
        else
        {
            DialogSocial.instance.ShowDialog("NOT ENOUGH GOLD!");
        }
    }

    public override void GetPricePackage()
    {
        // Fixed text matching the 300000 deducted in BuyPackageId.
        pricePackage = "300000";
    }

    public override void ResultDailyOffer()
    {
        Constants.SetLockPlane(10, 1);
        if (MenuEventListener.instance != null)
        {
            MenuEventListener.instance.CheckActive();
        }
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer HUNTER GALAXY Level 1 successful", string.Empty);
        }
    }
}
