using Slots.Common.Lobby.Model.Payments;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Events
{
    /// <summary>
    /// A purchase left unfinished by an earlier run was restored: its price and the payment.
    /// </summary>
    public class PurchaseRestoredEvent
    {
        public CurrencyInfoBase Cost { get; }

        public PaymentInfo PaymentInfo { get; }

        public PurchaseRestoredEvent(CurrencyInfoBase cost, PaymentInfo paymentInfo)
        {
            Cost = cost;
            PaymentInfo = paymentInfo;
        }
    }
}
