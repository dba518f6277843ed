/*
 * Runs the game's purchases through Unity IAP. Start registers the shop skus and every level and
 * daily offer sku, and OnInitialized keeps the store controller that later purchases need. A Buy
 * method looks up the product by sku, shows the waiting overlay and starts the purchase. The store
 * then answers through ProcessPurchase or OnPurchaseFailed, and both hide the overlay.
 * ProcessPurchase matches the sku in a fixed order, grants the reward, refreshes the menu and
 * confirms. A purchase tried before initialization only logs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using ALLATRO.Sdk.Services.Ads;

/// <summary>
/// The store layer of the shop and the offers. It starts Unity IAP with its own products and the
/// skus of the level offers; a purchase shows the waiting overlay until the store answers. A paid
/// level offer is granted by the offer itself (PopupOfferController.BuySuccessLevelOffer); the
/// other products and the daily offers are granted here.
/// </summary>
public class InAppPurchaseController : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Set through Singleton.Keep in Awake.
    /// </summary>
    public static InAppPurchaseController instance;

    [Header("Products")]
    public string skuPlane = "com.galaxy.shooter.thunderstorm";
    public string skuEnergy1 = "com.galaxy.shooter.energy1";
    public string skuEnergy2 = "com.galaxy.shooter.energy2";
    public string skuEnergy3 = "com.galaxy.shooter.energy3";
    public string skuCrystal1 = "com.galaxy.shooter.crystal1";
    public string skuCrystal2 = "com.galaxy.shooter.crystal2";
    public string skuCrystal3 = "com.galaxy.shooter.crystal3";
    public string skuVip = "com.galaxy.shooter.vip";
    public string skuRemoveAds = "com.galaxy.shooter.removeads";
    /// <summary>
    /// Matched to the energy skus by position: skuEnergy2 gives energyPack[1], 300 energy.
    /// </summary>
    public int[] energyPack = { 100, 300, 600 };
    /// <summary>
    /// Their skus are registered in Start, and ProcessPurchase grants them through
    /// ResultDailyOffer.
    /// </summary>
    public List<DailyOffer> dailyOffer;
    /// <summary>
    /// Matched to the crystal skus by position: skuCrystal3 gives crystalPack[2], 700 crystals.
    /// </summary>
    public int[] crystalPack = { 100, 300, 700 };

    [Header("Prices")]
    public string textThunder = "$4.99", textVip = "$9.99", textRemoveAds = "$2.99", textCombo6 = "$9.99";
    public string textCrystal1 = "$0.99", textCrystal2 = "$2.99", textCrystal3 = "$5.99";
    public string txtOneTimePurchase = "$0.99", txtPack_x2Gold = "$1.99", txtPack_Unlock5 = "$19.99";
    public string txtPack_Gem2 = "$1.99", txtPack_Gem5 = "$4.99", txtPack_Gold1 = "$0.99", txtPack_Gold2 = "$1.99";
    public string txtPack_Gold5 = "$4.99", txtPack_Gold10 = "$9.99", txtPack_Gold_x5Item = "$4.99";
    public string txtPack_Nightmare4 = "$3.99", txtPack_Phoenix8 = "$7.99", txtPack_SharpBlade2 = "$1.99";
    public string txtPack_Starfall5 = "$4.99", txtPack_Thunder8 = "$7.99", txtPack_UnlockAll8 = "$29.99";
    public string txtPricePowerUp = "$1.99", txtPriceTreasure = "$2.99";

    /// <summary>
    /// Null until OnInitialized; BuyPackage checks it before any purchase.
    /// </summary>
    IStoreController controller;
    IExtensionProvider extensions;

    void Awake()
    {
        Singleton<InAppPurchaseController>.Keep(ref instance, this);
    }

    void Start()
    {
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        var skus = new List<string> { skuPlane, skuEnergy1, skuEnergy2, skuEnergy3, skuCrystal1, skuCrystal2, skuCrystal3, skuRemoveAds };
        // Reads PopupOfferController.instance, so that object must exist by this Start; the level
        // offers' skus come before the daily offers'.
        foreach (DailyOffer offer in PopupOfferController.instance.levelOffer.Concat<DailyOffer>(dailyOffer))
            skus.Add(offer.sku);
        foreach (string sku in skus)
            builder.AddProduct(sku, ProductType.Consumable, new IDs { { sku, GooglePlay.Name } });
        // VIP is left out of the consumable list because it is registered as a subscription.
        builder.AddProduct(skuVip, ProductType.Subscription, new IDs { { skuVip, GooglePlay.Name } });
        // The answer comes later, through OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
        // Removed ads bought in an earlier run hold from the start.
        AdManager.Instance.isAdsPurchased = DataSocial.instance.GetIsRemoveAds() > 0;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // After a failure the controller stays null, so every later BuyPackage only logs.
        Debug.Log("IAP initialize failed: " + error);
    }

    public void BuyPackage(string sku)
    {
        // An uninitialized store and an unknown sku both end here as a null product.
        Product product = controller == null ? null : controller.products.WithID(sku);
        if (product == null)
        {
            Debug.Log("IAP: no product " + sku);
            return;
        }
        // ProcessPurchase or OnPurchaseFailed hides this overlay again.
        NWaiting.Instance.ShowWaiting();
        controller.InitiatePurchase(product);
    }

    public void BuyPlane() { BuyPackage(skuPlane); }
    public void BuyEnergy1() { BuyPackage(skuEnergy1); }
    public void BuyEnergy2() { BuyPackage(skuEnergy2); }
    public void BuyEnergy3() { BuyPackage(skuEnergy3); }
    public void BuyCrystal1() { BuyPackage(skuCrystal1); }
    public void BuyCrystal2() { BuyPackage(skuCrystal2); }
    public void BuyCrystal3() { BuyPackage(skuCrystal3); }
    public void BuyVip() { BuyPackage(skuVip); }
    public void BuyRemoveAds() { BuyPackage(skuRemoveAds); }

    /// <summary>The one-time purchase is the first level offer.</summary>
    public void BuyPackOneTimePurchase()
    {
        // Setting levelOfferPackage lets ProcessPurchase match the returned sku and hand the grant
        // to BuySuccessLevelOffer.
        PopupOfferController.instance.levelOfferPackage = PopupOfferController.instance.levelOffer[0];
        PopupOfferController.instance.BuyPackage();
    }

    /// <summary>Only Apple's store restores purchases; it reports whether it did.</summary>
    public void RestorePurchases()
    {
        // Other platforms and an uninitialized store only log.
        if (extensions != null && Application.platform == RuntimePlatform.IPhonePlayer)
            extensions.GetExtension<IAppleExtensions>().RestoreTransactions(success => Debug.Log("Transactions restored: " + success));
        else
            Debug.Log("RestorePurchases: not supported on " + Application.platform);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // The overlay is hidden first, whatever the sku turns out to be.
        NWaiting.Instance.HideWaiting();
        string sku = args.purchasedProduct.definition.id;
        // IndexOf gives -1 for a sku outside the list; skuEnergy3 gives 2, and so energyPack[2] =
        // 600.
        int energy = Array.IndexOf(new[] { skuEnergy1, skuEnergy2, skuEnergy3 }, sku);
        int crystal = Array.IndexOf(new[] { skuCrystal1, skuCrystal2, skuCrystal3 }, sku);
        // The first match wins. A sku that matches none grants nothing, yet still reaches the menu
        // refresh and the success dialog.
        if (sku == skuPlane)
            Constants.SetLockPlane(5, 1);
        else if (energy >= 0)
        {
            Constants.AddEnergy(energyPack[energy]);
            Constants.SaveEnergy();
        }
        else if (crystal >= 0)
        {
            Constants.AddCrystal(crystalPack[crystal]);
            Constants.SaveCrystal();
        }
        else if (sku == skuVip)
        {
            ProfileManager.settingProfile.vipGalaxy.Set(1);
            // The VIP expiry is 30 days from now in local time, stored as DateTime ticks in text.
            PlayerPrefs.SetString("TimeVip", System.DateTime.Now.AddDays(30).Ticks.ToString());
            PlayerPrefsX.SetBool("isSubscription", true);
            // These screens may be absent, so each is checked for null.
            if (NSubscriptManager.Instance != null)
                NSubscriptManager.Instance.SetButton();
            if (UIItemControl.instance != null)
                UIItemControl.instance.CheckBuyVip();
        }
        else if (sku == skuRemoveAds)
        {
            DataSocial.instance.SetIsRemoveAds(1);
            // Ads stop in this run at once, without waiting for the saved flag to be read at the
            // next initialization.
            AdManager.Instance.isAdsPurchased = true;
            AdManager.Instance.HideBanner(AdBanner.HOME);
            if (UIItemControl.instance != null)
                UIItemControl.instance.CheckRemoveAds();
        }
        else if (dailyOffer.Find(offer => offer.sku == sku) is DailyOffer daily)
            daily.ResultDailyOffer();
        else if (PopupOfferController.instance.levelOfferPackage != null && PopupOfferController.instance.levelOfferPackage.sku == sku)
        {
            // A level offer returns early, so it skips the menu refresh and the success dialog.
            PopupOfferController.instance.BuySuccessLevelOffer();
            return PurchaseProcessingResult.Complete;
        }
        // Refreshes the menu's texts only when the menu listener exists.
        if (MenuEventListener.instance != null)
        {
            MenuEventListener.instance.UpdateText();
            MenuEventListener.instance.CheckActive();
        }
        DialogSocial.instance.ShowDialog("Buy successful!");
        // Complete tells the store the purchase has been delivered, so it is not sent again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Nothing is granted; the overlay is closed and the reason is logged.
        NWaiting.Instance.HideWaiting();
        Debug.Log(string.Format("IAP: purchase of {0} failed: {1}", product.definition.id, failureReason));
    }
}
