// Stand-in for Unity's purchasing service (UnityEngine.Purchasing, its Security validator and the
// generated GooglePlayTangle / AppleTangle key data). A billing service cannot be had here: this
// store sells one configured product at a fixed price, answers every purchase unpaid unless a
// test's own call set StandInStore.Pays, and signs the receipts it issues with the tangle data,
// which CrossPlatformValidator checks for real.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.Purchasing.Extension;

public static class GooglePlayTangle
{
    public static byte[] Data() { return Convert.FromBase64String("QuDweoGj74cwPANd+6gVXuRcFXL8VFKFRbk0tBuz34g="); }
}

public static class AppleTangle
{
    public static byte[] Data() { return Convert.FromBase64String("NZ/3FWVnxtVeLo+ggCT/Mnw9INU7WcqFCNLyMtDIOzU="); }
}

namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule { }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { NonConsumable }
    public enum InitializationFailureReason { NoProductsAvailable }
    public enum PurchaseFailureReason { PurchasingUnavailable, PaymentDeclined, UserCancelled }
    public enum PurchaseProcessingResult { Complete }

    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> byStore = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (string s in stores) byStore[s] = id; }
        internal string For(string store) { string id; return byStore.TryGetValue(store, out id) ? id : null; }
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return byStore.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        /// <summary>
        /// Both module arguments are ignored here, and AddProduct ignores the ProductType, so every
        /// product is handled the same way whatever its type.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.Add(new ProductDefinition(id, storeIDs.For(StandInStore.StoreName) ?? id));
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        internal ProductDefinition(string id, string storeSpecificId) { this.id = id; this.storeSpecificId = storeSpecificId; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; private set; }
        internal ProductMetadata(string price) { localizedPriceString = price; }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public bool availableToPurchase { get; private set; }
        // Settable so that a test can hand ProcessPurchase a receipt of its own.
        public string receipt { get; set; }
        internal Product(ProductDefinition definition) { this.definition = definition; metadata = new ProductMetadata(StandInStore.Price); availableToPurchase = true; }
    }

    public class ProductCollection
    {
        public Product[] all { get; private set; }
        internal ProductCollection(Product[] all) { this.all = all; }
        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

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

    public interface IExtensionProvider { T GetExtension<T>(); }

    public interface IAppleExtensions { void RestoreTransactions(Action<bool> callback); }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Initialization finishes inside this call, calling OnInitialized or OnInitializeFailed
        /// before Initialize returns, whereas Unity IAP answers asynchronously after the store
        /// replies.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.products.Count == 0)
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
            else
            {
                var store = new StandInStore(listener, builder.products.Select(d => new Product(d)).ToArray());
                listener.OnInitialized(store, store);
            }
        }
    }

    // The store behind UnityPurchasing. It answers unpaid until a test's own call sets Pays.
    public class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        public static bool Pays;
        /// <summary>
        /// Every product reports this one fixed price string, whereas Unity IAP fills
        /// localizedPriceString from the store's own product metadata.
        /// </summary>
        internal const string Price = "$2.99";
        readonly IStoreListener listener;
        readonly List<Product> bought = new List<Product>();

        internal StandInStore(IStoreListener listener, Product[] products) { this.listener = listener; this.products = new ProductCollection(products); }

        public ProductCollection products { get; private set; }

        internal static string StoreName
        {
            get
            {
                var p = Application.platform;
                return p == RuntimePlatform.Android ? GooglePlay.Name : p == RuntimePlatform.IPhonePlayer ? "AppleAppStore" : p == RuntimePlatform.OSXPlayer ? "MacAppStore" : "StandInStore";
            }
        }

        /// <summary>
        /// The purchase is settled within this call, by ProcessPurchase or OnPurchaseFailed, before
        /// InitiatePurchase returns, whereas Unity IAP reports the outcome asynchronously once the
        /// store has answered.
        /// </summary>
        public void InitiatePurchase(Product product)
        {
            if (!Pays)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            product.receipt = Security.CrossPlatformValidator.Sign(StoreName, Application.bundleIdentifier, product.definition.storeSpecificId, Guid.NewGuid().ToString("N"), DateTime.UtcNow);
            bought.Add(product);
            listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        public T GetExtension<T>() { return (T)(object)this; }

        public void RestoreTransactions(Action<bool> callback)
        {
            foreach (Product product in bought)
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            callback(bought.Count > 0);
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt
    {
        string productID { get; }
        DateTime purchaseDate { get; }
        string transactionID { get; }
    }

    // A receipt is "store|bundle id|product id|transaction id|date ticks|signature", the signature
    // being an HMAC-SHA256 of the rest keyed with the store's tangle data.
    public class CrossPlatformValidator
    {
        readonly byte[] googleKey, appleKey;
        readonly string bundleId;

        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
            googleKey = googlePublicKey;
            appleKey = appleRootCert;
            bundleId = appBundleId;
        }

        class Receipt : IPurchaseReceipt
        {
            public string productID { get; set; }
            public DateTime purchaseDate { get; set; }
            public string transactionID { get; set; }
        }

        static string Signature(byte[] key, string content)
        {
            using (var hmac = new HMACSHA256(key))
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(content)));
        }

        static byte[] KeyOf(string store, byte[] google, byte[] apple) { return store == GooglePlay.Name ? google : apple; }

        internal static string Sign(string store, string bundle, string productId, string transactionId, DateTime date)
        {
            string content = string.Join("|", store, bundle, productId, transactionId, date.Ticks.ToString());
            return content + "|" + Signature(KeyOf(store, GooglePlayTangle.Data(), AppleTangle.Data()), content);
        }

        /// <summary>
        /// Failures throw System.Security.SecurityException here, whereas Unity's validator throws
        /// IAPSecurityException subclasses such as InvalidSignatureException, so catch blocks
        /// written for those types do not see these.
        /// </summary>
        public IPurchaseReceipt[] Validate(string receipt)
        {
            string[] f = (receipt ?? "").Split('|');
            if (f.Length != 6)
                throw new System.Security.SecurityException("Receipt is not in the store's format");
            string content = string.Join("|", f, 0, 5);
            if (Signature(KeyOf(f[0], googleKey, appleKey), content) != f[5])
                throw new System.Security.SecurityException("Receipt signature does not match");
            if (f[1] != bundleId)
                throw new System.Security.SecurityException("Receipt belongs to another app: " + f[1]);
            return new IPurchaseReceipt[] { new Receipt { productID = f[2], transactionID = f[3], purchaseDate = new DateTime(long.Parse(f[4]), DateTimeKind.Utc) } };
        }
    }
}
