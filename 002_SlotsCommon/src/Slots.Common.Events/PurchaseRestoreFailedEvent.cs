using Slots.Common.Lobby.Model.Payments;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Events
{
    /// <summary>
    /// Restoring a purchase left unfinished by an earlier run failed; the price is null when the transaction was not found.
    /// </summary>
    public class PurchaseRestoreFailedEvent
    {
        public CurrencyInfoBase Cost { get; }

        public PaymentInfo PaymentInfo { get; }

        public PurchaseRestoreFailedEvent(CurrencyInfoBase cost, PaymentInfo paymentInfo)
        {
            Cost = cost;
            PaymentInfo = paymentInfo;
        }
    }
}
