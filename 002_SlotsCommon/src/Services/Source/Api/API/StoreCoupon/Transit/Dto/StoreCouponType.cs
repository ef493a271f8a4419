/*
 * Names store coupon kinds, each paired with a Value string equal to its member name.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.StoreCoupon
{
    public enum StoreCouponType
    {
        /// <summary>
        /// UNKNOWN is -1, so an unset value (0) reads as GRADUAL_COUPON rather than UNKNOWN.
        /// </summary>
        [Value("UNKNOWN")]
        UNKNOWN = -1,
        [Value("GRADUAL_COUPON")]
        GRADUAL_COUPON = 0,
        [Value("SPECIFIC_OFFER")]
        SPECIFIC_OFFER = 1,
        [Value("PRICE_CUT")]
        PRICE_CUT = 2,
        [Value("ADDITIONAL_BENEFIT")]
        ADDITIONAL_BENEFIT = 3,
        [Value("ONE_FOR_ALL")]
        ONE_FOR_ALL = 4,
        [Value("SB_TEMPLATE_SPECIFIC_OFFER")]
        SB_TEMPLATE_SPECIFIC_OFFER = 5,
        [Value("SB_TEMPLATE_ONE_FOR_ALL")]
        SB_TEMPLATE_ONE_FOR_ALL = 6
    }
}
