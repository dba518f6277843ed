/*
 * A one-time bundle offer asset: buying logs a click and forwards the SKU to the purchase
 * controller, and the reward adds 10000 gold, 10 rockets and 200 cards for plane index 5,
 * refreshes the menu's item content, hides the bundle popup and records the purchase.
 */
using UnityEngine;
using com.miralio.sdkminigame;

[CreateAssetMenuAttribute(menuName = "LevelOffer/PackOneTimePurchase")]
public class PackOneTimePurchase : LevelOffer {
    public PackOneTimePurchase()
    {
    }

    public override void BuyPackageId(string skuID)
    {
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Offer One Time Purchase");
        }
        InAppPurchaseController.instance.BuyPackage(skuID);
    }

    public override void GetPricePackage()
    {
        pricePackage = InAppPurchaseController.instance.txtOneTimePurchase;
    }

    public override void ResultDailyOffer()
    {
        int item = Constants.GetGold();
        item += 10000;
        Constants.SetGold(item);
        Constants.lastCoin.Value = item;
        int rocket = Constants.GetRocket();
        rocket += 10;
        Constants.SetRocket(rocket);
        // totalRocketClick is set to the new rocket total, so 4 rockets become 14 in both places.
        Constants.totalRocketClick.Value = rocket;
        int cardCount = Constants.GetCardCollectPlane(5);
        cardCount += 200;
        Constants.SetCardCollectPlane(5, cardCount);
        if (MenuEventListener.instance != null)
        {
            MenuEventListener.instance.CheckItemContent();
        }
        if (UIItemControl.instance != null)
        {
            UIItemControl.instance.popUpOneTimePurchase.SetActive(false);
        }
        // The one-time flag is stored as 1 after the grants and the popup hide, and before the
        // payment log.
        Constants.SetOneTimePurchase(1);
        if (SDKManager.instance != null)
        {
            SDKManager.instance.LogPayMent(new decimal(1), "Buy Offer One Time Purchase Successful", string.Empty);
        }
    }
    
}
