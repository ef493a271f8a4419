/*
 * Holds an array of Coupon objects in a public field; it is null until assigned.
 */
namespace Slots.Common.API.Model.Coupons
{
    public class CollectAllResponse
    {
        public Coupon[] collectedCoupons;
    }
}
