/*
 * Per coupon type, holds the collected and sent counts and the array of daily receivers.
 */
namespace Slots.Common.API.Model.Coupons
{
    public sealed class CouponTypeItem
    {
        public int typeId;
        public int collected;
        public int sent;
        public CouponReceiver[] dailyReceivers;
    }
}
