/*
 * Declares calls that create a payment transaction for a page, option and page attribute with a
 * source, and read a transaction's status by its string id.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Payments;
using Slots.Common.Payments;
using Slots.Common.Payments.Model;

namespace Slots.Common.API.Abstract
{
    public interface IPaymentsBackendApi
    {
        /// <summary>
        /// Omitting the billing method passes BillingPaymentMethod.Default.
        /// </summary>
        Task<TransactionStatusWithTicketResponse> CreateTransactionAsync(
            long paymentPageId, long paymentOptionId, long pageAttributeId,
            TransactionSource transactionSource,
            BillingPaymentMethod billingPaymentMethod =
                BillingPaymentMethod.Default);

        Task<GetTransactionStatusResponse> GetTransactionStatusAsync(string transactionId);
    }
}
