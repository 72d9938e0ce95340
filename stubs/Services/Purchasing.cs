// Stands in for the engine's in-app purchasing package (UnityEngine.Purchasing) and the store
// behind it. The store knows the products of StoreCatalog; it answers initialisation on the
// listener's next frame (or at once when the listener is not a running behaviour), fails it when
// the setting GAME_STORE_OFFLINE=1, declines every payment unless a test's own call marked the
// product paid (UnityPurchasing.MarkPaidForTest), and issues no receipts, so no subscription is
// ever active and there is never anything to restore.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Products exist only from Initialize onward, built from the builder's list, and the
    /// controller calls the listener back from inside InitiatePurchase.
    /// </summary>
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable }
    public enum PurchaseFailureReason { PurchasingUnavailable, ProductUnavailable, PaymentDeclined }
    public enum Result { True, False }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
        Dictionary<string, string> GetIntroductoryPriceDictionary();
    }

    public interface IGooglePlayStoreExtensions : IStoreExtension { }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static StandardPurchasingModule instance;
        public static StandardPurchasingModule Instance()
        {
            if (instance == null) instance = new StandardPurchasingModule();
            return instance;
        }
    }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    /// <summary>Store-specific ids of one product: store name -> id in that store.</summary>
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> byStore = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores) byStore[store] = id;
        }

        internal string ForStore(string store)
        {
            return byStore.TryGetValue(store, out string id) ? id : null;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return byStore.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }

        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }
    }

    public class ProductMetadata
    {
        public string localizedTitle { get; }
        public string localizedDescription { get; }
        public string localizedPriceString { get; }

        public ProductMetadata(string title, string description, string priceString)
        {
            localizedTitle = title;
            localizedDescription = description;
            localizedPriceString = priceString;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        public bool availableToPurchase { get; }
        /// <summary>Always null: the stand-in store issues no receipts.</summary>
        public string receipt { get; }

        internal Product(ProductDefinition definition, ProductMetadata metadata, bool availableToPurchase)
        {
            this.definition = definition;
            this.metadata = metadata;
            this.availableToPurchase = availableToPurchase;
        }
    }

    public class ProductCollection
    {
        readonly Product[] products;

        internal ProductCollection(Product[] products) { this.products = products; }

        public Product[] all { get { return products; } }

        public Product WithID(string id)
        {
            foreach (Product p in products) if (p.definition.id == id) return p;
            return null;
        }

        public Product WithStoreSpecificID(string id)
        {
            foreach (Product p in products) if (p.definition.storeSpecificId == id) return p;
            return null;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<(string id, ProductType type, IDs storeIds)> products = new List<(string, ProductType, IDs)>();

        ConfigurationBuilder() { }

        /// <summary>
        /// Both module arguments are ignored here, unlike Unity IAP, where the modules passed
        /// decide which store the builder configures.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            return AddProduct(id, type, null);
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.Add((id, type, storeIDs));
            return this;
        }
    }

    /// <summary>
    /// A subscription's state read from its receipt. The stand-in store gives no receipts, so a
    /// product without one is reported as not subscribed (and, never having run, expired).
    /// </summary>
    public class SubscriptionInfo
    {
        readonly bool subscribed;
        readonly DateTime expireDate;

        internal SubscriptionInfo(bool subscribed, DateTime expireDate)
        {
            this.subscribed = subscribed;
            this.expireDate = expireDate;
        }

        public Result isSubscribed() { return subscribed ? Result.True : Result.False; }
        public Result isCancelled() { return Result.False; }
        public Result isExpired() { return subscribed ? Result.False : Result.True; }
        public DateTime getExpireDate() { return expireDate; }
    }

    public class SubscriptionManager
    {
        readonly Product product;

        /// <summary>
        /// introPriceJson is ignored in this stub, unlike Unity IAP, where it supplies a product's
        /// introductory price details.
        /// </summary>
        public SubscriptionManager(Product product, string introPriceJson)
        {
            this.product = product;
        }

        public SubscriptionInfo getSubscriptionInfo()
        {
            if (product.receipt == null)
                return new SubscriptionInfo(false, DateTime.MinValue);
            throw new NotSupportedException("The store stand-in issues no receipts, so it cannot read one for " + product.definition.id);
        }
    }

    public static class UnityPurchasing
    {
        static readonly HashSet<string> paidForTest = new HashSet<string>();

        /// <summary>
        /// Test hook: the next purchase of this product (its general id) is paid: ProcessPurchase
        /// is called once and the mark is cleared. Nothing but a test's own code calls this.
        /// </summary>
        public static void MarkPaidForTest(string productId)
        {
            paidForTest.Add(productId);
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            bool offline = Environment.GetEnvironmentVariable("GAME_STORE_OFFLINE") == "1";
            Action answer;
            if (offline)
            {
                answer = () => listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
            }
            else
            {
                var list = new List<Product>();
                foreach (var (id, type, storeIds) in builder.products)
                {
                    // Every product takes its Google Play id on every platform, falling back to
                    // its general id, unlike Unity IAP, which picks the id for the store in use.
                    // For example, AddProduct("x", ProductType.Consumable) with no IDs gives
                    // storeSpecificId "x".
                    string storeId = (storeIds == null ? null : storeIds.ForStore(GooglePlay.Name)) ?? id;
                    var definition = new ProductDefinition(id, storeId, type);
                    if (StoreCatalog.products.TryGetValue(id, out StoreCatalog.Entry e))
                        list.Add(new Product(definition, new ProductMetadata(e.title, e.description, e.price), true));
                    else
                        list.Add(new Product(definition, new ProductMetadata("", "", ""), false));
                }
                var controller = new StoreController(listener, new ProductCollection(list.ToArray()));
                answer = () => listener.OnInitialized(controller, new ExtensionProvider());
            }

            // A store answers asynchronously: the caller finishes what it does after Initialize
            // (Purchaser shows its "Contacting..." popup) before the answer comes on a later frame.
            if (listener is MonoBehaviour behaviour && behaviour.isActiveAndEnabled)
                behaviour.StartCoroutine(AnswerNextFrame(answer));
            else
                answer();
        }

        static IEnumerator AnswerNextFrame(Action answer)
        {
            yield return null;
            answer();
        }

        sealed class StoreController : IStoreController
        {
            readonly IStoreListener listener;
            public ProductCollection products { get; }

            public StoreController(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public void InitiatePurchase(Product product)
            {
                // The listener is called back synchronously, before InitiatePurchase returns,
                // unlike Unity IAP, where the store answers later.
                if (product == null || !product.availableToPurchase)
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                else if (paidForTest.Remove(product.definition.id))
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                else
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }

        sealed class ExtensionProvider : IExtensionProvider
        {
            readonly StoreExtensions extensions = new StoreExtensions();

            public T GetExtension<T>() where T : IStoreExtension
            {
                if (extensions is T ext) return ext;
                throw new NotSupportedException("The store stand-in has no extension " + typeof(T).Name);
            }
        }

        sealed class StoreExtensions : IAppleExtensions, IGooglePlayStoreExtensions
        {
            // No purchase is ever kept by the store, so a restore finishes with nothing restored.
            public void RestoreTransactions(Action<bool> callback) { callback(true); }

            // No product has an introductory price.
            public Dictionary<string, string> GetIntroductoryPriceDictionary() { return new Dictionary<string, string>(); }
        }
    }
}
