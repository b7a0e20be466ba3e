// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that lists every product added to the
// builder at its price from the list below and answers every purchase unpaid. Only a test's own call
// of StandInStore.Approve completes one.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }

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

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
    }

    public class ProductMetadata
    {
        public decimal localizedPrice;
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
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> ids = new List<string>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type) { ids.Add(id); return this; }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) =>
            StandInStore.Open(listener, builder.ids);
    }

    /// <summary>The store itself: its price list, and the purchases that it answers.</summary>
    public class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        static readonly Dictionary<string, decimal> prices = new Dictionary<string, decimal>
        {
            ["coins_120000"] = 0.99m, ["coins_250000"] = 1.99m, ["coins_500000"] = 3.99m, ["coins_1000000"] = 6.99m,
            ["coins_5000000"] = 24.99m, ["coins_10000000"] = 39.99m, ["buy_100"] = 0.49m, ["buy_101"] = 0.49m, ["buy_102"] = 0.49m, ["buy_103"] = 0.49m,
        };
        static StandInStore current;
        IStoreListener listener;
        public ProductCollection products { get; } = new ProductCollection();

        internal static void Open(IStoreListener listener, List<string> ids)
        {
            current = new StandInStore { listener = listener };
            foreach (string id in ids.Where(prices.ContainsKey))
                current.products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id }, metadata = new ProductMetadata { localizedPrice = prices[id] }, availableToPurchase = true });
            // OnInitialized or OnInitializeFailed runs before Initialize returns, whereas Unity
            // IAP answers later. A builder with no listed product fails with
            // PurchasingUnavailable.
            if (current.products.all.Count == 0) listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
            else listener.OnInitialized(current, current);
        }

        public void InitiatePurchase(Product product)
        {
            Console.WriteLine("[Store] " + product.definition.id + " not paid");
            // Every purchase is declined at once, with no store dialog.
            listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }

        /// <summary>For tests only: the store accepts a purchase of this product.</summary>
        public static PurchaseProcessingResult Approve(string id) =>
            current.listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = current.products.WithID(id) });

        public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

        /// <summary>
        /// Restoring reports failure and restores nothing.
        /// </summary>
        public void RestoreTransactions(Action<bool> callback) => callback(false);
    }
}
