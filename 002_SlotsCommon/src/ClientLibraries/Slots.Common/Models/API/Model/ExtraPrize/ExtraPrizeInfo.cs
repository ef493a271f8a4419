/*
 * One extra prize: its SKU id, an untyped purchase payload, the offered and purchased amounts, and
 * typed SKU data.
 */
using Slots.Common.API.Model.SkuData;

namespace Slots.Common.API.Model.ExtraPrize
{
    public class ExtraPrizeInfo
    {
        public int SkuId { get; set; }
        public object PurchaseSkuData { get; set; }
        public double Amount { get; set; }
        public double PurchasedAmount { get; set; }
        public ExtraPrizeSkuData SkuData { get; set; }
    }
}
