// Stand-in for Unity IAP (billing), acting as the Google Play store. It answers unpaid: initialising
// reports the products the builder was given (no prices known, so the price strings are empty);
// a purchase fails with PaymentDeclined, unless a test has called UnityPurchasing.LetNextPurchaseThrough(),
// in which case the next purchase goes through with a Google Play receipt. Nothing is ever restored.
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    // The stand-in never fails to initialise, so no reason is ever given.
    public enum InitializationFailureReason { }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum PurchaseProcessingResult { Complete }
    public enum ProductType { Consumable, Subscription }

    public class GooglePlay { public const string Name = "GooglePlay"; }
    public class AppleAppStore { public const string Name = "AppleAppStore"; }

    public class ProductDefinition
    {
        internal ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        internal ProductType type { get; private set; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get { return ""; } }
        public string localizedTitle { get { return ""; } }
        public string localizedDescription { get { return ""; } }
    }

    public class Product
    {
        internal Product(ProductDefinition definition) { this.definition = definition; }
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        /// <summary>
        /// This is always true here, whereas in Unity it is true only when the store returned the
        /// product.
        /// </summary>
        public bool availableToPurchase { get { return true; } }
        public string receipt { get; internal set; }
        public string transactionID { get; internal set; }
        public bool hasReceipt { get { return !string.IsNullOrEmpty(receipt); } }
    }

    public class ProductCollection
    {
        internal ProductCollection(Product[] all) { this.all = all; }
        public Product[] all { get; private set; }
        public Product WithID(string id) { return Array.Find(all, p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
        public Product purchasedProduct { get; private set; }
    }

    /// <summary>Store-specific ids of one product: { id, storeName, ... }.</summary>
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> idByStore = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores) idByStore[store] = id;
        }
        internal string For(string store) { return idByStore.TryGetValue(store, out string id) ? id : null; }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return idByStore.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        /// <summary>A product id that was already added is kept as first added.</summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            if (products.Exists(d => d.id == id)) return this;
            products.Add(new ProductDefinition(id, storeIDs.For(GooglePlay.Name) ?? id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        static bool letNextPurchaseThrough;
        static int transactionCount;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Product[] all = builder.products.ConvertAll(d => new Product(d)).ToArray();
            // OnInitialized is called before Initialize returns, whereas Unity calls it later,
            // once the store has answered.
            listener.OnInitialized(new StoreController(listener, new ProductCollection(all)), new ExtensionProvider());
        }

        /// <summary>Stand-in only, for tests: the next purchase goes through instead of being declined.</summary>
        public static void LetNextPurchaseThrough() { letNextPurchaseThrough = true; }

        class StoreController : IStoreController
        {
            readonly IStoreListener listener;
            internal StoreController(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }
            public ProductCollection products { get; private set; }

            public void InitiatePurchase(Product product)
            {
                if (!letNextPurchaseThrough)
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                letNextPurchaseThrough = false;
                transactionCount++;
                product.transactionID = "GPA.STANDIN-" + transactionCount;
                product.receipt = GoogleReceipt(product, "token-" + transactionCount);
                // The listener is called before InitiatePurchase returns, and its result is
                // ignored, whereas in Unity the answer arrives later from the store.
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
        }

        // Unity's receipt for a Google Play purchase: Store, TransactionID and Payload, the Payload holding
        // Google's purchase data as a JSON string under "json".
        static string GoogleReceipt(Product product, string purchaseToken)
        {
            var purchase = new JObject
            {
                ["orderId"] = product.transactionID,
                ["packageName"] = Application.identifier,
                ["productId"] = product.definition.storeSpecificId,
                ["purchaseTime"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                ["purchaseState"] = 0,
                ["purchaseToken"] = purchaseToken,
                ["autoRenewing"] = product.definition.type == ProductType.Subscription,
            };
            // The signature is left empty, whereas Google signs the purchase data, so a check of
            // the receipt's signature cannot pass.
            var payload = new JObject { ["json"] = purchase.ToString(Newtonsoft.Json.Formatting.None), ["signature"] = "" };
            var receipt = new JObject
            {
                ["Store"] = GooglePlay.Name,
                ["TransactionID"] = product.transactionID,
                ["Payload"] = payload.ToString(Newtonsoft.Json.Formatting.None),
            };
            return receipt.ToString(Newtonsoft.Json.Formatting.None);
        }

        class ExtensionProvider : IExtensionProvider
        {
            readonly object[] extensions = { new AppleExtensions() };
            public T GetExtension<T>()
            {
                foreach (object e in extensions) if (e is T t) return t;
                return default(T);
            }
        }

        class AppleExtensions : IAppleExtensions
        {
            // Nothing was ever bought for real, so nothing is restored.
            public void RestoreTransactions(Action<bool> callback) { callback(false); }
        }
    }
}

namespace UnityEngine.Purchasing.Extension
{
    public interface IStoreCallback { }

    public interface IStore
    {
        void Initialize(IStoreCallback callback);
        void RetrieveProducts(System.Collections.ObjectModel.ReadOnlyCollection<ProductDefinition> products);
        void Purchase(ProductDefinition product, string developerPayload);
        void FinishTransaction(ProductDefinition product, string transactionId);
    }
}

// Only imported by the game; the placeholders make the namespaces exist.
namespace UnityEngine.Purchasing.Security { internal static class Placeholder { } }
namespace UnityEngine.Store { internal static class Placeholder { } }
