/*
 * A named multiplier with a double value and the time left in milliseconds.
 */
namespace Slots.Common.API.Model.Coupons
{
    public class CouponMultiplier
    {
        public string Name { get; set; }
        public double Value { get; set; }
        public long MillisLeft { get; set; }
    }
}
