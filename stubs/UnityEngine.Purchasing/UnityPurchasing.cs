// Stand-in for Unity IAP's billing service, not a store: it takes the products that the game
// configures, playing the Google Play store, and answers every purchase unpaid unless a test's own
// call has set PaysPurchases. Its Apple restore runs and finds nothing to restore.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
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

    public enum InitializationFailureReason { }

    public enum PurchaseFailureReason { PaymentDeclined }

    public enum PurchaseProcessingResult { Complete }

    public enum ProductType { Consumable }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
    }

    public class ProductMetadata
    {
        public string localizedPriceString;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
        public bool availableToPurchase;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();

        public Product WithID(string id)
        {
            return all.FirstOrDefault(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    /// <summary>A product's id in each store, where it differs from the product id.</summary>
    public class IDs : IEnumerable
    {
        private readonly Dictionary<string, string> idByStore = new Dictionary<string, string>();

        public void Add(string id, string store)
        {
            idByStore[store] = id;
        }

        internal string For(string store, string productId)
        {
            return idByStore.TryGetValue(store, out string id) ? id : productId;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return idByStore.GetEnumerator();
        }
    }

    public class StandardPurchasingModule
    {
        internal readonly string store = "GooglePlay";

        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();
        private StandardPurchasingModule module;

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder { module = module };
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // Every product gets the price string $0.99 and is available to purchase; in Unity IAP
            // both come from the store.
            products.all.Add(new Product {
                definition = new ProductDefinition { id = id, storeSpecificId = storeIDs.For(module.store, id) },
                metadata = new ProductMetadata { localizedPriceString = "$0.99" },
                availableToPurchase = true
            });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>False: purchases go unpaid. Only a test's own call sets it.</summary>
        public static bool PaysPurchases;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StoreController store = new StoreController(listener, builder.products);
            // OnInitialized runs before Initialize returns; Unity IAP reports initialization
            // later, once the store has answered.
            listener.OnInitialized(store, store);
        }
    }

    internal class StoreController : IStoreController, IExtensionProvider, IAppleExtensions
    {
        private readonly IStoreListener listener;

        public ProductCollection products { get; }

        public StoreController(IStoreListener listener, ProductCollection products)
        {
            this.listener = listener;
            this.products = products;
        }

        public void InitiatePurchase(Product product)
        {
            // The outcome is reported before InitiatePurchase returns, and ProcessPurchase's
            // return value goes unused; Unity IAP reports purchases later.
            if (UnityPurchasing.PaysPurchases) {
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }
            else {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }

        public T GetExtension<T>()
        {
            return (T)(object)this;
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            // Reports true before RestoreTransactions returns; on Apple devices Unity IAP calls
            // back only once the store has answered.
            callback(true);
        }
    }
}
