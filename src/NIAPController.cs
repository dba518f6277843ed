/*
 * Runs in-app purchases through Unity IAP. A lazily created, persistent singleton registers the ID
 * arrays with a ConfigurationBuilder and starts UnityPurchasing. Once OnInitialized stores the
 * controller and extensions, purchase requests go to controller.InitiatePurchase. Completed
 * purchases arrive in ProcessPurchase, which maps the product ID by its slot in comsumableIDGoogle
 * to one of NIAPButton's callbacks; for the subscription it stores the isSubscription flag and
 * runs the pending NcallBack. A request made before initialization only starts initialization, so
 * the caller has to request again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.Purchasing.Security;
using UnityEngine.Store;

public class NIAPController : MonoBehaviour, IStoreListener, IStore
{
	#region Singleton
	static List<StoreObject> _StoreList;
	/// <summary>
	/// RestorePurchases sets this to true, and every purchase request sets it back to false.
	/// </summary>
	static bool restoring = false;
	/// <summary>
	/// Joined with a dot in front of a string id to form the product ID that RequestBuyItem(string)
	/// buys.
	/// </summary>
	static string SKUS = string.Empty;

	/// <summary>
	/// The current store object.
	/// </summary>
	static StoreObject currentStoreObject = null;
    #endregion
    private static string dummyId = string.Empty;
	private static UnityEngine.GameObject parentObject;
	private static NIAPController _Singleton;
	/// <summary>
	/// This and extensions are set only in OnInitialized, and IsInitialized needs both to be
	/// non-null.
	/// </summary>
	private IStoreController controller;
	private IExtensionProvider extensions;
	/// <summary>
	/// Holds the pending action for the latest request, and each request overwrites it; in
	/// ProcessPurchase, only a purchase of subIDSubscription[0] runs and clears it.
	/// </summary>
	public System.Action NcallBack;
	IStoreCallback callback;


	/// <summary>
	/// Field initializers read NConfigGame.Instance when this component is created, so NConfigGame
	/// must already be awake. In this class, this array feeds only the log line in
	/// RequestBuyItem(int).
	/// </summary>
	public string[] comsumableIDApple = new string[] {
		NConfigGame.Instance.IAP_ID_pack1Coin,
		NConfigGame.Instance.IAP_ID_pack2Coin,
		NConfigGame.Instance.IAP_ID_pack3Coin,
		NConfigGame.Instance.IAP_ID_pack4Coin,
        NConfigGame.Instance.IAP_ID_hc1Coin,
        NConfigGame.Instance.IAP_ID_hc2Coin,
        NConfigGame.Instance.IAP_ID_hc3Coin,
        NConfigGame.Instance.IAP_ID_hc4Coin,
        NConfigGame.Instance.IAP_ID_BOX3
    };
    string[] nonComsumableIDApple = new string[] {
        "GDX",
    };
    /// <summary>
    /// Registered as a Subscription with both Google Play and the Apple App Store IDs; index 0 is
    /// the entry that OnInitialized and ProcessPurchase check.
    /// </summary>
    public string[] subIDSubscription = new string[] {
        NConfigGame.Instance.IAP_ID_Subscription
    };
	/// <summary>
	/// Order matters: RequestBuyItem(int) buys by index, SetPriceText reads slots 0 to 2, and
	/// ProcessPurchase maps slots 0 to 8 to callBack1 through callBack9. Slot 4, for example, holds
	/// IAP_ID_hc1Coin and triggers callBack5.
	/// </summary>
	public string[] comsumableIDGoogle = new string[] {
        NConfigGame.Instance.IAP_ID_pack1Coin,
        NConfigGame.Instance.IAP_ID_pack2Coin,
        NConfigGame.Instance.IAP_ID_pack3Coin,
        NConfigGame.Instance.IAP_ID_pack4Coin,
        NConfigGame.Instance.IAP_ID_hc1Coin,
        NConfigGame.Instance.IAP_ID_hc2Coin,
        NConfigGame.Instance.IAP_ID_hc3Coin,
        NConfigGame.Instance.IAP_ID_hc4Coin,
        NConfigGame.Instance.IAP_ID_BOX3
    };
    /// <summary>
    /// Registered in InitializePurchasing as a Consumable with a Google Play ID only.
    /// </summary>
    string[] nonComsumableIDGoogle = new string[] {
        "gdx",
    };
    public bool isRemoveAds = false;
    public bool isIni;
	#region Getter
	/// <summary>
	/// The first access creates a GameObject that survives scene loads, adds this component and
	/// calls Init; later accesses return the same instance. The !_Singleton test uses Unity's null
	/// check, so a destroyed instance gets recreated.
	/// </summary>
	public static NIAPController Singleton
	{
		get
		{
            if (!_Singleton)
            {
				parentObject = new UnityEngine.GameObject("IAPController");
                DontDestroyOnLoad(parentObject);
                _Singleton = parentObject.AddComponent<NIAPController>();
                _Singleton.Init();
            }
            return _Singleton;
		}
	}

    #endregion

    /// <summary>
    /// _Singleton is assigned before Init runs, so the reads of Singleton inside Init return this
    /// same new instance and do not recurse. Init loads isRemoveAds and starts purchasing setup
    /// only while no controller exists.
    /// </summary>
    public void Init()
    {
		if (isIni) return;
        isRemoveAds = PlayerPrefsX.GetBool("isRemoveAds");
        if (Singleton.controller == null)
        {
            Singleton.InitializePurchasing();
        }
    }

	/// <summary>
	/// If the store is not initialized, this only starts initialization; the purchase is not
	/// queued, although NcallBack is already replaced.
	/// </summary>
	public void RequestBuyItem(string id, System.Action NcallBack = null)
	{
		this.NcallBack = NcallBack;
		if (!IsInitialized())
		{
			InitializePurchasing();
		}
		else
		{
			Debug.Log("Current Store Object: " + SKUS + "." + id);
			dummyId = SKUS + "." + id;
			restoring = false;
			BuyProductID(SKUS + "." + id);
		}
	}

	/// <summary>
	/// Returns the store's localized price string for id, or a fixed fallback string while no
	/// controller is set.
	/// </summary>
	public string GetAndSetProductMeta(string id){
		if (controller == null)
		{
			return "$0.01";
		}
			
		return controller.products.WithID(id).metadata.localizedPriceString;	
	}
    /// <summary>The shop's crystal packs show the store's prices.</summary>
    public void SetPriceText()
    {
        UIListItem.instance.buyCrystal1.text = GetAndSetProductMeta(comsumableIDGoogle[0]);
        UIListItem.instance.buyCrystal2.text = GetAndSetProductMeta(comsumableIDGoogle[1]);
        UIListItem.instance.buyCrystal3.text = GetAndSetProductMeta(comsumableIDGoogle[2]);
    }
    /// <summary>
    /// Does no initialization check of its own; BuyProductID logs and returns when the store is not
    /// initialized.
    /// </summary>
    public void BuySubscription(int index = 0, System.Action NcallBack = null)
    {
		this.NcallBack = NcallBack;
        BuyProductID(subIDSubscription[index]);
    }
	/// <summary>
	/// In test mode, the index goes to NIAPButton.TestIAP and the store is skipped, before
	/// NcallBack is stored.
	/// </summary>
	public void RequestBuyItem(int id, System.Action NcallBack = null)
	{
        print("RequestBuyItem" + id);
        if (NConfigGame.Instance.isTest)
        {
            NIAPButton.Instance.TestIAP(id);
            return;
        }
		this.NcallBack = NcallBack;
		if (!IsInitialized())
		{
			InitializePurchasing();
		}
		else
		{
            Debug.Log("Current Store Object: " + comsumableIDApple[id]);
			dummyId = comsumableIDGoogle[id];
			restoring = false;
			BuyProductID(comsumableIDGoogle[id]);
		}
	}


    #region IAPController

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
		Debug.Log("OnInitialized: PASS");
		// Overall Purchasing system, configured with products for this application.
		this.controller = controller;

		// Store specific subsystem, for accessing device-specific store features.
		this.extensions = extensions;

		// Every product with a receipt overwrites isSubscription: true when its productId equals
		// subIDSubscription[0], false otherwise. The last receipted product scanned decides the
		// stored value.
		foreach (Product p in controller.products.all)
		{
			GooglePurchaseData gp = new GooglePurchaseData(p.receipt);
			if (p.hasReceipt)
			{
				Debug.Log(gp.json.autoRenewing);
                Debug.Log(gp.json.orderId);
                Debug.Log(gp.json.packageName);
                Debug.Log(gp.json.productId);
                Debug.Log(gp.json.purchaseTime);
                Debug.Log(gp.json.purchaseState);
                Debug.Log(gp.json.purchaseToken);
                    if (gp.json.productId == subIDSubscription[0])
                        PlayerPrefsX.SetBool("isSubscription", true);
                    else
                        PlayerPrefsX.SetBool("isSubscription", false);
            }
		}
    }

    /// <summary>
    /// Returns at once if already initialized; otherwise every entry of the three ID arrays is
    /// registered before Initialize is called.
    /// </summary>
    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
		// Create a builder, first passing in a suite of Unity provided stores.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		// Add a product to sell / restore by way of its identifier, associating the general identifier
		// with its store-specific identifiers.
        for (int i = 0; i < comsumableIDGoogle.Length; i++)
        {
			// The generic product ID doubles as the Google Play store-specific ID.
			builder.AddProduct(comsumableIDGoogle[i], ProductType.Consumable, new IDs() {
				{ comsumableIDGoogle[i], GooglePlay.Name },
			});
        }
		for (int i = 0; i < subIDSubscription.Length; i++)
		{
			builder.AddProduct(subIDSubscription[i], ProductType.Subscription, new IDs() {
				{ subIDSubscription[i], GooglePlay.Name },
				{ subIDSubscription[i], AppleAppStore.Name },
			});
		}
        for (int i = 0; i < nonComsumableIDGoogle.Length; i++)
        {
            builder.AddProduct(nonComsumableIDGoogle[i], ProductType.Consumable, new IDs() {
                { nonComsumableIDGoogle[i], GooglePlay.Name },
            });
        }
        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return (controller != null && extensions != null);
    }

    public void BuyConsumable(string productId)
    {
        BuyProductID(productId);
    }

    /// <summary>
    /// Buys only when the product exists and is available. Otherwise it just logs, nothing calls
    /// back, and NcallBack stays pending.
    /// </summary>
    void BuyProductID(string productId)
    {
        restoring = false;
        if (IsInitialized())
        {
			Product product = controller.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                controller.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    /// <summary>
    /// The callback and restoring are stored before the initialization check, so they stay set even
    /// on the early return. Restore runs only on iPhone and macOS players, and
    /// OnTransactionsRestored just logs the result.
    /// </summary>
    public void RestorePurchases(System.Action callback = null)
    {
        NcallBack = callback;
		restoring = true;
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
            var apple = extensions.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions(OnTransactionsRestored);
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    void OnTransactionsRestored(bool success)
    {
        Debug.Log("Transactions restored: " + success);
    }

    /// <summary>
    /// After a failure, controller stays null, so IsInitialized stays false and the next purchase
    /// request calls InitializePurchasing again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }
   
    /// <summary>
    /// The definition id is compared with each comsumableIDGoogle slot in order, and the first
    /// match picks the NIAPButton callback; an id equal to slot 2 calls callBack3.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
		Debug.Log("Purchase Complete -" + args.purchasedProduct.transactionID);
        if (args.purchasedProduct.definition.id == comsumableIDGoogle[0])
            NIAPButton.Instance.callBack1();
        else if (args.purchasedProduct.definition.id == comsumableIDGoogle[1])
            NIAPButton.Instance.callBack2();
        else if (args.purchasedProduct.definition.id == comsumableIDGoogle[2])
            NIAPButton.Instance.callBack3();
        else if (args.purchasedProduct.definition.id == comsumableIDGoogle[3])
            NIAPButton.Instance.callBack4();
        else if (args.purchasedProduct.definition.id == comsumableIDGoogle[4])
            NIAPButton.Instance.callBack5();
        else if (args.purchasedProduct.definition.id == comsumableIDGoogle[5])
            NIAPButton.Instance.callBack6();
        else if (args.purchasedProduct.definition.id == comsumableIDGoogle[6])
            NIAPButton.Instance.callBack7();
        else if (args.purchasedProduct.definition.id == comsumableIDGoogle[7])
            NIAPButton.Instance.callBack8();
        else if (args.purchasedProduct.definition.id == comsumableIDGoogle[8])
            NIAPButton.Instance.callBack9();
        // Any subscription ID passes the outer test, but only subIDSubscription[0] sets the flag
        // and runs and clears NcallBack.
        for (int i = 0;i < subIDSubscription.Length;i++) {
			if (string.Equals(args.purchasedProduct.definition.id, subIDSubscription[i], StringComparison.Ordinal))
			{
                if (subIDSubscription[0] == args.purchasedProduct.definition.id)
                {
					PlayerPrefsX.SetBool("isSubscription", true);
					print("subscription");
                    if (NcallBack != null)
                        NcallBack();
                    NcallBack = null;
                }
			}
		}
		// Returning Complete tells Unity IAP the purchase is finished, so it is not delivered to
		// ProcessPurchase again.
		return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Hides the waiting indicator that Purchase shows.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
        NWaiting.Instance.HideWaiting();
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
    public void OnPurchaseSucceeded(Product product, PurchaseFailureReason failureReason)
    {
        NWaiting.Instance.HideWaiting();
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
    /// <summary>
    /// Logs the title, description and price of every product, and needs controller to be set.
    /// </summary>
    void GetProductMeta()
    {
        foreach (var p in this.controller.products.all)
        {
            Debug.Log(p.metadata.localizedTitle);
            Debug.Log(p.metadata.localizedDescription);
            Debug.Log(p.metadata.localizedPriceString);
        }
    }
#endregion
    #region BlackberryStore
    /// <summary>
    /// Keeps the IStoreCallback handed over in Initialize.
    /// </summary>
    public void Initialize(IStoreCallback callback)
    {
        this.callback = callback;
    }

    public void RetrieveProducts(System.Collections.ObjectModel.ReadOnlyCollection<ProductDefinition> products)
    {
        foreach (ProductDefinition product in products)
        {
        }
    }
	/// <summary>
	/// Shows NWaiting's indicator; OnPurchaseFailed and OnPurchaseSucceeded hide it.
	/// </summary>
	public void Purchase(ProductDefinition product, string developerPayload)
	{
        NWaiting.Instance.ShowWaiting();
    }

    public void FinishTransaction(ProductDefinition product, string transactionId)
    {

    }
    #endregion

}
