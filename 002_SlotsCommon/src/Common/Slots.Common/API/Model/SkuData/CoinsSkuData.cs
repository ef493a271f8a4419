/*
 * Coin purchase payload holding the amount, the boost flags and price delta, and the discount
 * details. SkuAmount is an alias for Amount, so writing either one changes both.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class CoinsSkuData : IAmountSkuData
    {
        public long Amount { get; set; }

        public bool Boost { get; set; }

        public long BoostPriceDelta { get; set; }

        public bool BoostAreYouSure { get; set; }

        public double PromocodeDiscount { get; set; }

        public double DiscountPercentage { get; set; }

        public long QuantityWithoutDiscount { get; set; }
        public long SkuAmount { get => Amount; set => Amount = value; }
    }
}
