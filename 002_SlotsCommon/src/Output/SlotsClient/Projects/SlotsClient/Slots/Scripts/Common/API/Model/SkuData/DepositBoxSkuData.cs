/*
 * Carries one promo code discount as a double.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class DepositBoxSkuData
    {
        public double PromocodeDiscount { get; set; }
    }
}
