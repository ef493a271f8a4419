/*
 * Asynchronously prepares a PaymentExtra using the given PaymentInfo.
 */
using System.Threading.Tasks;

namespace Slots.Common.PaymentsV2.NPS
{
    public interface IPaymentExtraPreparer
    {
        Task PrepareAsync(PaymentExtra extra, PaymentInfo paymentInfo);
    }
}
