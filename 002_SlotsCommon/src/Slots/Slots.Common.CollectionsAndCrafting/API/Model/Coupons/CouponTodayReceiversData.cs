/*
 * Pairs an object giving the time to the next gift sending, typed by interface, with a sequence of
 * coupon receivers.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Coupons
{
    public class CouponTodayReceiversData
    {
        public ITimeToNextGiftsSending TimeToNextGiftsSending;
        public IEnumerable<CouponReceiver> CouponReceivers;
    }
}
