/*
 * Thread-safe in-memory store of product details and purchases, each kept in its own
 * ConcurrentDictionary keyed by product id. An add overwrites any earlier entry with the same id,
 * and lookups return null for unknown ids. The collection accessors return fresh copies, so
 * callers can iterate while other threads change the maps.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using InAppPurchases.Pras.Model;

namespace InAppPurchases.Pras.Model
{
    public class Inventory
    {
        private readonly ConcurrentDictionary<string, SkuDetail> _skuMap;
        private readonly ConcurrentDictionary<string, PurchaseProduct> _purchaseMap;

        public Inventory()
        {
            _skuMap = new ConcurrentDictionary<string, SkuDetail>();
            _purchaseMap = new ConcurrentDictionary<string, PurchaseProduct>();
        }

        public IList<PurchaseProduct> Purchases
        {
            get
            {
                // Copies the values into a new list, which is a snapshot whose order follows
                // dictionary enumeration, not insertion.
                var ret = new List<PurchaseProduct>(_purchaseMap.Count);
                foreach (var kvp in _purchaseMap)
                    ret.Add(kvp.Value);
                return ret;
            }
        }

        public IReadOnlyDictionary<string, SkuDetail> GetSkuDetails()
        {
            // Returns a separate dictionary, so later AddSkuDetails calls don't show up in it.
            var ret = new Dictionary<string, SkuDetail>(_skuMap.Count);
            foreach (var kvp in _skuMap)
                ret[kvp.Key] = kvp.Value;
            return ret;
        }

        public SkuDetail GetSkuDetails(string sku)
        {
            if (_skuMap.ContainsKey(sku))
                return _skuMap[sku];
            return null;
        }

        public PurchaseProduct GetPurchase(string sku)
        {
            if (_purchaseMap.ContainsKey(sku))
                return _purchaseMap[sku];
            return null;
        }

        public bool HasPurchase(string sku)
        {
            return _purchaseMap.ContainsKey(sku);
        }

        public bool HasSkuDetails(string sku)
        {
            return _skuMap.ContainsKey(sku);
        }

        public void ErasePurchase(string sku)
        {
            // Removing an absent id does nothing.
            if (_purchaseMap.ContainsKey(sku))
                _purchaseMap.TryRemove(sku, out _);
        }

        public void AddSkuDetails(SkuDetail d)
        {
            // Keyed by ProductId, so a second detail with the same id replaces the first.
            _skuMap[d.ProductId] = d;
        }

        public void AddPurchase(PurchaseProduct p)
        {
            _purchaseMap[p.ProductId] = p;
        }
    }
}
