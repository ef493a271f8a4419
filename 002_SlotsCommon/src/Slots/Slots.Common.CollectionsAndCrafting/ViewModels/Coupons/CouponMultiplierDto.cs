/*
 * An immutable multiplier: name, integer value and long duration are set once in the constructor
 * and expose getters only. This differs from the mutable CouponMultiplier and its double value.
 */
namespace Slots.Common.API.Model.Coupons
{
    public class CouponMultiplierDto
    {
        public CouponMultiplierName Name { get; }
        public int Value { get; }
        public long Duration { get; }

        public CouponMultiplierDto(CouponMultiplierName name, int value, long duration)
        {
            Name = name;
            Value = value;
            Duration = duration;
        }
    }
}
