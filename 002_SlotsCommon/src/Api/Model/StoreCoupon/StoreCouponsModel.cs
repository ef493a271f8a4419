/*
 * Store coupon list; each coupon carries id, name, active flag, type, activation count, SKU pairs,
 * two timing values as doubles and presentation data.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.StoreCoupon
{
    public class StoreCouponsModel
    {
        public List<StoreCouponModel> storeCoupons { get; set; }
    }

    public class StoreCouponModel
    {
        public int couponId { get; set; }
        public string name { get; set; }
        public bool isActive { get; set; }
        public StoreCouponType typeId { get; set; }
        /// <summary>
        /// Nullable, so a missing count is distinct from zero.
        /// </summary>
        public int? activationsLeft { get; set; }
        public List<SkuPair> skuPairs { get; set; }
        public double timeToFinishInSeconds { get; set; }
        public double endDateMillis { get; set; }
        public PresentationData presentationData { get; set; }
    }
}
