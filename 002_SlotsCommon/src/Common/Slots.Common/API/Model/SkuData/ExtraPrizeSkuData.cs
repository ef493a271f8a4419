/*
 * Extra prize payload with a percent, a prize SKU id and a trigger string.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class ExtraPrizeSkuData
    {
        public double percent { get; set; }
        public int prizeSkuId { get; set; }
        public string trigger { get; set; }
    }
}
