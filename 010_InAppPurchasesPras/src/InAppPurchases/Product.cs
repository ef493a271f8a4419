/*
 * Caches store products by name, so repeated lookups ask the store only for names not asked
 * before. A subclass supplies the store call and its initialization.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace InAppPurchases
{
    /// <summary>A product of the store with the price it shows.</summary>
    public class Product
    {
        public readonly string Sku;
        public string CurrencyCode;
        public string FormattedPrice;
        public bool IsAvailable;

        public Product(string sku)
        {
            Sku = sku;
        }

        public override string ToString() => $"Product[{Sku}, {FormattedPrice} {CurrencyCode}, available: {IsAvailable}]";
    }

    /// <summary>Gives the store's products, asking the store only for the ones not asked before.</summary>
    public abstract class ProductProvider
    {
        private readonly ConcurrentDictionary<string, Product> _products = new ConcurrentDictionary<string, Product>();

        public abstract Task<bool> Initialize();

        protected abstract Task<IEnumerable<KeyValuePair<string, Product>>> GetAvailableProductsFromSource(string[] productNames, bool invalidateCache);

        public async Task<IReadOnlyDictionary<string, Product>> GetAvailableProducts(string[] productNames, bool invalidateCache = false)
        {
            // With invalidateCache every requested name is fetched again; a product the source no
            // longer returns keeps its earlier cached entry.
            var missing = invalidateCache ? productNames : productNames.Where(n => !_products.ContainsKey(n)).ToArray();
            if (missing.Length > 0)
                foreach (var kv in await GetAvailableProductsFromSource(missing, invalidateCache))
                    _products[kv.Key] = kv.Value;
            // Only cached names are returned, and Distinct keeps ToDictionary from throwing on
            // repeated names. For example, [a, b, a] with a cached and b not returned gives {a}.
            return productNames.Where(_products.ContainsKey).Distinct().ToDictionary(n => n, n => _products[n]);
        }
    }
}
