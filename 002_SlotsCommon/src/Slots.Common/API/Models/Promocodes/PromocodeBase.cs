/*
 * Promocode data model holding identity and name, the SKU pairs it applies to, an asset id, a
 * multiplier, remaining seconds, a purchase count and an active flag.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Promocodes
{
    public class PromocodeBase
    {
        public long promocodeId { get; set; }
        public string name { get; set; }
        public List<SkuPair> skuPairs { get; set; }
        public int assetId { get; set; }
        public double multiplier { get; set; }
        public long timeToFinishInSec { get; set; }
        public int purchaseCount { get; set; }
        public bool isActive { get; set; }
    }

    /// <summary>
    /// Links a payment page type id to a SKU id.
    /// </summary>
    public class SkuPair
    {
        public int paymentPageTypeId { get; set; }
        public int skuId { get; set; }
    }
}
