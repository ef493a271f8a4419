/*
 * Coupon multiplier names; FriendsGift is tagged with a multiplier key string, Unknown with
 * UNKNOWN.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Coupons
{
    public enum CouponMultiplierName
    {
        [Value("UNKNOWN")]
        Unknown,
        [Value("infinity-coupons-user-to-user-amount-multiplier")]
        FriendsGift
    }
}
