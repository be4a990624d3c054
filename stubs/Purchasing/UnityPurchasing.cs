// Stand-in for Unity IAP (UnityEngine.Purchasing, classic IStoreListener API): initialises with the products
// the game added; no store takes payment here, so every purchase answers OnPurchaseFailed, unless a test
// sets StandardPurchasingModule.TestPaid, in which case ProcessPurchase gets the product with a new
// transaction id. Prices read "$0.01", as Unity IAP's own fake store shows them when no real store is there.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Callbacks run synchronously here: OnInitialized runs before Initialize returns, and the
    /// purchase callbacks run before InitiatePurchase returns. Unity IAP delivers them later, once
    /// the store answers.
    /// </summary>
    public enum ProductType
    {
        Consumable
    }

    public enum InitializationFailureReason
    {
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public class StandardPurchasingModule
    {
        static readonly StandardPurchasingModule sInstance = new StandardPurchasingModule();

        /// <summary>Set only by a test's own call: purchases then count as paid.</summary>
        public static bool TestPaid;

        public static StandardPurchasingModule Instance()
        {
            return sInstance;
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> Products = new List<ProductDefinition>();

        /// <summary>
        /// The module argument is ignored. Unity IAP builds its configuration from the modules
        /// passed in.
        /// </summary>
        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>
        /// The product type is dropped and every product here behaves alike. Unity IAP keeps the
        /// type on the ProductDefinition.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            Products.Add(new ProductDefinition(id));
            return this;
        }
    }

    public class ProductDefinition
    {
        internal ProductDefinition(string id)
        {
            this.id = id;
        }

        public string id { get; private set; }
        public string storeSpecificId { get { return id; } }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get { return "$0.01"; } }
    }

    public class Product
    {
        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
        }

        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        /// <summary>
        /// Always true here. In Unity IAP it reflects whether the store returned the product.
        /// </summary>
        public bool availableToPurchase { get { return true; } }
        public string transactionID { get; internal set; }
    }

    public class ProductCollection
    {
        readonly List<Product> mProducts = new List<Product>();

        internal ProductCollection(List<ProductDefinition> definitions)
        {
            foreach (ProductDefinition definition in definitions)
                mProducts.Add(new Product(definition));
        }

        public Product WithID(string id)
        {
            return mProducts.Find(product => product.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; private set; }
    }

    /// <summary>
    /// Unity IAP's IStoreListener also has OnInitializeFailed. Initialisation never fails in this
    /// stub, so it has no such callback.
    /// </summary>
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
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

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener, new ProductCollection(builder.Products));
            Debug.Log("[Unity IAP] initialised with " + builder.Products.Count + " products");
            listener.OnInitialized(store, store);
        }
    }

    class Store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        readonly IStoreListener mListener;

        internal Store(IStoreListener listener, ProductCollection products)
        {
            mListener = listener;
            this.products = products;
        }

        public ProductCollection products { get; private set; }

        public void InitiatePurchase(Product product)
        {
            if (!StandardPurchasingModule.TestPaid)
            {
                Debug.Log("[Unity IAP] purchase of " + product.definition.id + " not paid");
                mListener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            product.transactionID = Guid.NewGuid().ToString();
            Debug.Log("[Unity IAP] purchase of " + product.definition.id + " paid, transaction " + product.transactionID);
            // The returned result is only logged. This stub has no Pending result or
            // ConfirmPendingPurchase, with which Unity IAP keeps a purchase open until the game
            // confirms it.
            PurchaseProcessingResult result = mListener.ProcessPurchase(new PurchaseEventArgs(product));
            Debug.Log("[Unity IAP] purchase " + product.transactionID + ": " + result);
        }

        public T GetExtension<T>()
        {
            return (T)(object)this;
        }

        // No product was bought that a restore could bring back: every product the game sells is consumable.
        public void RestoreTransactions(Action<bool> callback)
        {
            Debug.Log("[Unity IAP] restore transactions: nothing to restore");
            callback(true);
        }
    }
}
