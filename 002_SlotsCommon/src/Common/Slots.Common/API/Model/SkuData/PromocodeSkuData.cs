/*
 * Payload that pairs a promocode id with a double multiplier.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class PromocodeSkuData
    {
        public long PromocodeId { get; set; }

        public double Multiplier { get; set; }
    }
}
