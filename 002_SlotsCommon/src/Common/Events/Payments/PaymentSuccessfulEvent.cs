/*
 * Immutable event carrying the transaction id of a successful payment.
 */
namespace Slots.Common.Events.Payments
{
    public class PaymentSuccessfulEvent
    {
        public long TransactionId { get; }

        public PaymentSuccessfulEvent(long transactionId)
        {
            TransactionId = transactionId;
        }
    }
}
