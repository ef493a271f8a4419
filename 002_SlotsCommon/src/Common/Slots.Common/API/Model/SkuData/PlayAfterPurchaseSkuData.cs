/*
 * Payload that pairs a percent with a prize SKU id.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class PlayAfterPurchaseSkuData
    {
        public double Percent { get; set; }

        public int PrizeSkuId { get; set; }
    }
}
