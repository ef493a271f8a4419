/*
 * Payload carrying a promocode discount as a double.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class Vault2BreakSkuData
    {
        public double PromocodeDiscount { get; set; }
    }
}
