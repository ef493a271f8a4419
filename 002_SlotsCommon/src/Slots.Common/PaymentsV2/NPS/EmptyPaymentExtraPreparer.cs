/*
 * Supplies a payment-extra preparer that changes nothing and completes at once.
 */
using System.Threading.Tasks;

namespace Slots.Common.PaymentsV2.NPS
{
    public class EmptyPaymentExtraPreparer : IPaymentExtraPreparer
    {
        public Task PrepareAsync(PaymentExtra extra, PaymentInfo paymentInfo) => Task.CompletedTask;
    }
}
