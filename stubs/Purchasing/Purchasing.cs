// Stand-in for Unity IAP (UnityEngine.Purchasing): the store knows the added products and answers every purchase unpaid; only a test may set answerPaid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum AppStore
    {
        CafeBazaar
    }

    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        ProductUnavailable,
        UserCancelled
    }

    public enum InitializationFailureReason
    {
        NoProductsAvailable
    }

    /// <summary>The purchasing module for one app store.</summary>
    public class StandardPurchasingModule
    {
        StandardPurchasingModule(AppStore appStore)
        {
            this.appStore = appStore;
        }

        public AppStore appStore { get; }

        public static StandardPurchasingModule Instance(AppStore store) => new StandardPurchasingModule(store);
    }

    /// <summary>The products to ask the store for.</summary>
    public class ConfigurationBuilder
    {
        ConfigurationBuilder(StandardPurchasingModule module)
        {
            this.module = module;
        }

        public StandardPurchasingModule module { get; }

        public List<ProductDefinition> products { get; } = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder(module);

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            if (!products.Exists(p => p.id == id)) products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }

        public string id { get; }

        public ProductType type { get; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
        }

        public ProductDefinition definition { get; }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; }
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    /// <summary>Store-specific extensions; none are offered here.</summary>
    public interface IExtensionProvider
    {
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);

        void OnInitializeFailed(InitializationFailureReason error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent);

        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    /// <summary>Entry point of the store: initializes at once and answers purchases at once.</summary>
    public static class UnityPurchasing
    {
        /// <summary>Test switch: when set, purchases of known products are paid.</summary>
        internal static bool answerPaid;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Unity IAP initializes asynchronously through the store, but this stub calls the
            // listener back at once, before Initialize returns.
            if (builder.products.Count == 0)
            {
                World.Guard(() => listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable));
                return;
            }
            var store = new Store(listener, builder.products);
            World.Guard(() => listener.OnInitialized(store, store));
        }

        sealed class Store : IStoreController, IExtensionProvider
        {
            readonly IStoreListener listener;
            readonly Dictionary<string, Product> products = new Dictionary<string, Product>();

            public Store(IStoreListener listener, List<ProductDefinition> definitions)
            {
                this.listener = listener;
                foreach (var definition in definitions) products[definition.id] = new Product(definition);
            }

            public void InitiatePurchase(string productId)
            {
                if (productId == null || !products.TryGetValue(productId, out var product))
                {
                    var unknown = new Product(new ProductDefinition(productId, ProductType.Consumable));
                    World.Guard(() => listener.OnPurchaseFailed(unknown, PurchaseFailureReason.ProductUnavailable));
                }
                else if (answerPaid)
                {
                    // The result of ProcessPurchase is dropped here, whereas in Unity IAP a
                    // Pending result keeps the purchase open until it is confirmed.
                    World.Guard(() => listener.ProcessPurchase(new PurchaseEventArgs(product)));
                }
                else
                {
                    World.Guard(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled));
                }
            }
        }
    }
}
