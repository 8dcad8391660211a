// Stand-in for Unity IAP (UnityEngine.Purchasing, the store): a billing stand-in, not the store. Products and their
// localized prices come from store-catalogue.txt; Initialize and every purchase answer the listener on a later frame.
// A purchase is declined (OnPurchaseFailed, UserCancelled) unless a test marked the product paid with
// StoreStandIn.MarkPaid; restore replays only marked non-consumables. Written from the game's calls.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum PurchaseProcessingResult { Complete, Pending }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid,
        UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown
    }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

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
        void RestoreTransactions(System.Action<bool> callback);
    }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance() { return instance; }
    }

    public class ProductDefinition
    {
        public string id;
        public ProductType type;

        public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString;

        public ProductMetadata(string localizedPriceString) { this.localizedPriceString = localizedPriceString; }
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
        /// False for a product that the catalogue does not list.
        public bool availableToPurchase;
    }

    public class ProductCollection
    {
        readonly List<Product> all = new List<Product>();

        internal void Add(Product product) { all.Add(product); }

        internal List<Product> All { get { return all; } }

        /// The product with this id, or null.
        public Product WithID(string id)
        {
            foreach (Product product in all)
                if (product.definition.id == id) return product;
            return null;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;

        internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// Reads the catalogue and answers the listener on a later frame: OnInitialized if the catalogue
        /// lists at least one of the products, else OnInitializeFailed(NoProductsAvailable).
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Dictionary<string, string> prices = StoreStandIn.ReadCatalogue();
            StandInStore store = new StandInStore(listener);
            bool anyAvailable = false;
            foreach (ProductDefinition definition in builder.definitions)
            {
                string price;
                bool listed = prices.TryGetValue(definition.id, out price);
                store.products.Add(new Product
                {
                    definition = definition,
                    metadata = new ProductMetadata(listed ? price : string.Empty),
                    availableToPurchase = listed
                });
                anyAvailable |= listed;
            }
            StoreStandIn.OnLaterFrame(() =>
            {
                if (anyAvailable) listener.OnInitialized(store, store);
                else listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
            });
        }
    }

    /// Test-only controls of the store stand-in. Nothing in the game calls them.
    public static class StoreStandIn
    {
        static readonly HashSet<string> paid = new HashSet<string>();

        /// Test-only: the store answers purchases of this product as paid (and restore replays it if it is a
        /// non-consumable), until Reset.
        public static void MarkPaid(string productId) { paid.Add(productId); }

        /// Test-only: forgets every mark; every purchase is declined again.
        public static void Reset() { paid.Clear(); }

        internal static bool IsPaid(string productId) { return paid.Contains(productId); }

        /// id<TAB>price per line, from store-catalogue.txt beside the program; '#' lines are comments.
        internal static Dictionary<string, string> ReadCatalogue()
        {
            Dictionary<string, string> prices = new Dictionary<string, string>();
            string path = System.IO.Path.Combine(System.AppContext.BaseDirectory, "store-catalogue.txt");
            if (!System.IO.File.Exists(path)) return prices;
            foreach (string line in System.IO.File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
                string[] parts = line.Split('\t');
                if (parts.Length >= 2) prices[parts[0].Trim()] = parts[1].Trim();
            }
            return prices;
        }

        /// Runs the answer from a ticker on a frame after this one (the store is never synchronous).
        internal static void OnLaterFrame(System.Action answer)
        {
            float askedAt = Time.time;
            bool first = true;
            Engine.AddTicker(() =>
            {
                if (first && Time.time <= askedAt) { first = false; return true; }
                answer();
                return false;
            });
        }
    }

    class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        readonly IStoreListener listener;
        readonly ProductCollection productCollection = new ProductCollection();

        public StandInStore(IStoreListener listener) { this.listener = listener; }

        public ProductCollection products { get { return productCollection; } }

        /// Writes "Store: purchase <id>"; on a later frame, ProcessPurchase if a test marked the product paid,
        /// else OnPurchaseFailed (UserCancelled: the store answers unpaid).
        public void InitiatePurchase(Product product)
        {
            System.Console.WriteLine("Store: purchase " + product.definition.id);
            StoreStandIn.OnLaterFrame(() =>
            {
                if (!product.availableToPurchase)
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                else if (StoreStandIn.IsPaid(product.definition.id))
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                else
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
            });
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return (T)(object)this;
        }

        /// Replays ProcessPurchase for each non-consumable a test marked paid, writes
        /// "Store: restore, N purchases", then calls back true.
        public void RestoreTransactions(System.Action<bool> callback)
        {
            int restored = 0;
            foreach (Product product in productCollection.All)
            {
                if (product.availableToPurchase && product.definition.type == ProductType.NonConsumable
                    && StoreStandIn.IsPaid(product.definition.id))
                {
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                    restored++;
                }
            }
            System.Console.WriteLine("Store: restore, " + restored + " purchases");
            callback(true);
        }
    }
}
