/*
 * Holds a payment together with a transaction status entity from the backend.
 */
using InAppPurchases;
using InAppPurchases.EPayments;

namespace Slots.Common.PaymentsV2.NPS
{
    public class PaymentRecoverInfo
    {
        public IPayment<PaymentExtra> Payment;
        public Slots.Common.Payments.TransactionStatusEntity Status;
    }
}
