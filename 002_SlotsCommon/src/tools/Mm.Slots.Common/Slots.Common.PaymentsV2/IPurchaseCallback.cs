/*
 * Async callbacks for purchase outcomes: success, user cancel, error and failed verification. The
 * error callback carries a TransactionSource and an optional PaymentError that defaults to None.
 */
using System.Threading.Tasks;
using Slots.Common.Payments;

namespace Slots.Common.PaymentsV2
{
    public interface IPurchaseCallback
    {
        Task OnPurchaseSuccessfulAsync();
        Task OnUserCanceledAsync();
        Task OnErrorOccurredAsync(TransactionSource source, PaymentError paymentError = PaymentError.None);
        Task OnVerificationFailedAsync();
    }
}
