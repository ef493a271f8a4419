/*
 * A single public field holding the coupon token string.
 */
namespace Slots.Common.API.Model.Coupons
{
    public class CollectCouponRequest
    {
        public string token;
    }
}
