// Stand-in for Unity IAP's configuration (UnityEngine.Purchasing): the purchasing module, the builder that
// collects the products, the per-store id table and the store names.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule {
        // Test switch: false (the default) answers every purchase unpaid (OnPurchaseFailed); true makes the
        // stand-in store take the payment and hand a receipt to ProcessPurchase. Only tests set it.
        public static bool TestPaid;

        private static StandardPurchasingModule instance;

        public static StandardPurchasingModule Instance() {
            if (instance == null) {
                instance = new StandardPurchasingModule();
            }
            return instance;
        }
    }

    public static class AppleAppStore {
        public const string Name = "AppleAppStore";
    }

    public static class GooglePlay {
        public const string Name = "GooglePlay";
    }

    // Store name -> the product's id in that store.
    public class IDs : IEnumerable<KeyValuePair<string, string>> {
        private readonly Dictionary<string, string> ids = new Dictionary<string, string>();

        public void Add(string id, params string[] stores) {
            foreach (string store in stores) {
                ids[store] = id;
            }
        }

        internal string For(string store, string fallback) {
            string id;
            return ids.TryGetValue(store, out id) ? id : fallback;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() {
            return ids.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }

    public class ConfigurationBuilder {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        private ConfigurationBuilder() { }

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) {
            return new ConfigurationBuilder();
        }

        // The game runs as on Android, so the store here is Google Play and its id is the store-specific one.
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs) {
            string storeId = storeIDs != null ? storeIDs.For(GooglePlay.Name, id) : id;
            products.Add(new ProductDefinition(id, storeId));
            return this;
        }
    }
}
