/*
 * Nullable flag indicating whether a coupon was sent.
 */
namespace Slots.Common.API.Model.UserProfile
{
    public class ConfirmEmailData
    {
        public bool? CouponSent { get; set; }
    }
}
