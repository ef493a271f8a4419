/*
 * Immutable event pairing PaymentInfo with a flag saying whether the user is a paying user.
 */
using Slots.Common.PaymentsV2;

namespace Slots.Common.Events
{
    public class SaleEvent
    {
        public PaymentInfo PaymentInfo { get; }

        public bool IsPayingUser { get; }

        public SaleEvent(PaymentInfo paymentInfo, bool isPayingUser)
        {
            PaymentInfo = paymentInfo;
            IsPayingUser = isPayingUser;
        }
    }
}
