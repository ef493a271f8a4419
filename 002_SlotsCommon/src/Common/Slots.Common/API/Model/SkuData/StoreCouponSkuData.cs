/*
 * Coupon payload whose Duration is an alias for DurationSeconds, so here the unit is seconds.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class StoreCouponSkuData : IDurationSkuData
    {
        public long CouponId { get; set; }

        public long DurationSeconds { get; set; }

        public long Duration { get => DurationSeconds; set => DurationSeconds = value; }
    }
}
