// Stand-in for Unity IAP's entry point (UnityEngine.Purchasing.UnityPurchasing) and the store behind it.
// There is no real store here: initialising succeeds at once with the configured products, and every purchase
// is answered unpaid (OnPurchaseFailed, PaymentDeclined) unless a test sets StandardPurchasingModule.TestPaid.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Facebook.MiniJSON;

namespace UnityEngine.Purchasing {
    public static class UnityPurchasing {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
            var store = new StandInStore(listener, builder);
            listener.OnInitialized(store, store);
        }
    }

    // The stand-in store: controller and extension provider in one.
    internal class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions {
        // The stand-in store has no price list, so it quotes no amount: the price string is empty and the game keeps
        // the prices of its own data.
        private const string Price = "";

        private readonly IStoreListener listener;
        private readonly List<Product> all = new List<Product>();
        private int orders;

        public ProductCollection products { get; private set; }

        internal StandInStore(IStoreListener listener, ConfigurationBuilder builder) {
            this.listener = listener;
            foreach (ProductDefinition d in builder.products) {
                all.Add(new Product(d, new ProductMetadata(Price)));
            }
            products = new ProductCollection(all);
        }

        public void InitiatePurchase(Product product) {
            if (product == null || !all.Contains(product)) {
                Debug.Log("[billing] purchase of an unknown product refused");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            if (!StandardPurchasingModule.TestPaid) {
                Debug.Log("[billing] purchase " + product.definition.storeSpecificId + " not paid");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            Debug.Log("[billing] purchase " + product.definition.storeSpecificId + " paid");
            product.receipt = Receipt(product);
            listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        // A Google Play receipt as Unity IAP wraps it: Store, TransactionID and Payload, the payload holding the
        // purchase data ("json") and its signature (here the Base64 SHA-256 of the purchase data).
        private string Receipt(Product product) {
            orders++;
            string token = Guid.NewGuid().ToString("N");
            var purchase = new Dictionary<string, object> {
                { "orderId", "GPA.STANDIN-" + orders },
                { "productId", product.definition.storeSpecificId },
                { "purchaseTime", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() },
                { "purchaseState", 0 },
                { "purchaseToken", token }
            };
            string json = Json.Serialize(purchase);
            string signature = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(json)));
            var payload = new Dictionary<string, object> { { "json", json }, { "signature", signature } };
            var receipt = new Dictionary<string, object> {
                { "Store", GooglePlay.Name },
                { "TransactionID", token },
                { "Payload", Json.Serialize(payload) }
            };
            return Json.Serialize(receipt);
        }

        public T GetExtension<T>() where T : IStoreExtension {
            return this is T ext ? ext : default(T);
        }

        // Nothing bought here is a restorable (non-consumable) purchase, so restoring succeeds with nothing.
        public void RestoreTransactions(Action<bool> callback) {
            callback(true);
        }
    }
}
