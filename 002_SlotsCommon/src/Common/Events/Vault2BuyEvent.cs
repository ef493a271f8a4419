/*
 * Immutable event carrying the payment page model for a purchase and the Vault2BuySource it was
 * started from.
 */
using Slots.Common.Payments.Model;

namespace Slots.Common.Events.Vault2
{
    public class Vault2BuyEvent
    {
        public PaymentPageLppcModel PaymentPage { get; }
        public Vault2BuySource BuySource { get; }

        public Vault2BuyEvent(PaymentPageLppcModel paymentPage, Vault2BuySource buySource)
        {
            PaymentPage = paymentPage;
            BuySource = buySource;
        }
    }
}
