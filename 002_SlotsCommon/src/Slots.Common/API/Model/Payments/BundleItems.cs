/*
 * Bundle item shapes for two payload forms: a generic item with typed SKU data and multiplier
 * metadata, and a batch form that nests state, item, multiplier list and name-value pairs.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Slots.Common.API.Model.Payments
{
    /// <summary>
    /// SkuData and OriginalSkuData share the type T, so both hold the same kind of data.
    /// </summary>
    public class BundleItems<T>
    {
        public int SkuId { get; set; }
        public T SkuData { get; set; }
        public T OriginalSkuData { get; set; }
        public double DiscountPercentage { get; set; }
        public long Quantity { get; set; }
        public long QuantityWithoutDiscount { get; set; }
        public MultipliersMetaData MultipliersMetaData { get; set; }
    }

    /// <summary>
    /// Outer layer of the batch chain: state, then item, then multiplier list, then name-value
    /// pairs.
    /// </summary>
    public class BatchBundleItemState
    {
        public BatchBundleItem LatestSkuState { get; set; }
    }

    public class BatchBundleItem
    {
        public int SkuId { get; set; }
        public object Data { get; set; }
        public double AmountWithoutDiscount { get; set; }
        public BatchMultiplierList MultiplierResponse { get; set; }
    }

    /// <summary>
    /// The list property has the same name as the BatchBundleItem property that holds this class,
    /// so the batch form nests MultiplierResponse twice.
    /// </summary>
    public class BatchMultiplierList
    {
        public List<BatchMultiplierData> MultiplierResponse { get; set; }
    }

    public class BatchMultiplierData
    {
        public string MultiplierName { get; set; }
        public double MultiplierValue { get; set; }
    }
}
