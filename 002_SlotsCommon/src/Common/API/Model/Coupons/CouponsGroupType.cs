/*
 * Coupon group kinds; the only member is fixed at 1, so 0 has no name.
 */
#pragma warning disable

namespace Slots.Common.API.Model.Coupons
{
    public enum CouponsGroupType
    {
        UserToUserCoupons = 1
    }
}
