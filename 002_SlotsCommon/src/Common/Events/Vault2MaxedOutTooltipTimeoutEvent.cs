/*
 * Immutable event carrying the payment page model whose maxed-out tooltip timed out.
 */
using Slots.Common.Payments.Model;

namespace Slots.Common.Events.Vault2
{
    public class Vault2MaxedOutTooltipTimeoutEvent
    {
        public PaymentPageLppcModel PaymentPage { get; }

        public Vault2MaxedOutTooltipTimeoutEvent(PaymentPageLppcModel paymentPage)
        {
            PaymentPage = paymentPage;
        }
    }
}
