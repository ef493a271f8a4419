using InAppPurchases;
using InAppPurchases.EPayments;
using Slots.Common.ClientLibraries;

namespace Slots.Common.PaymentsV2.NPS
{
    public class PaymentRecoverInfo
    {
        public IPayment<PaymentExtra> Payment;
        public Common.Payments.TransactionStatusEntity Status;
    }
}
