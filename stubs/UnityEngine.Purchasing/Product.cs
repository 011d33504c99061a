// Stand-in for Unity IAP's product types (UnityEngine.Purchasing): Product, its definition and store metadata,
// the product collection and the purchase event arguments.
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
    public class ProductDefinition {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }

        public ProductDefinition(string id, string storeSpecificId) {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
        }
    }

    public class ProductMetadata {
        public string localizedPriceString { get; private set; }

        public ProductMetadata(string localizedPriceString) {
            this.localizedPriceString = localizedPriceString;
        }
    }

    public class Product {
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public bool availableToPurchase { get; internal set; }
        // The store's receipt of the last purchase (JSON), null until the product is bought.
        public string receipt { get; internal set; }

        internal Product(ProductDefinition definition, ProductMetadata metadata) {
            this.definition = definition;
            this.metadata = metadata;
            availableToPurchase = true;
        }
    }

    public class ProductCollection {
        private readonly List<Product> all;

        internal ProductCollection(List<Product> all) {
            this.all = all;
        }

        // Finds a product by its own id or by its store-specific id; null if the store has no such product.
        public Product WithID(string id) {
            foreach (Product p in all) {
                if (p.definition.id == id || p.definition.storeSpecificId == id) {
                    return p;
                }
            }
            return null;
        }
    }

    public class PurchaseEventArgs {
        public Product purchasedProduct { get; private set; }

        internal PurchaseEventArgs(Product purchasedProduct) {
            this.purchasedProduct = purchasedProduct;
        }
    }
}
