/*
 * Async contract that fetches payment pages by page type enum, raw int type or page id, each at a
 * given screen resolution. It also creates a transaction for a page and option, and gets a session
 * token.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Payments;
using Slots.Common.Payments;

namespace Slots.Common.API
{
    public interface IPaymentServiceApi
    {
        Task<GetPaymentPageResponse> GetPaymentPage(PaymentPageType paymentPageType,
            ScreenResolutionType screenResolutionType);

        /// <summary>
        /// The generic forms return GetPaymentPageResponse&lt;T&gt;, so the caller picks the
        /// payload type; the non-generic form above returns the plain response.
        /// </summary>
        Task<GetPaymentPageResponse<T>> GetPaymentPage<T>(PaymentPageType paymentPageType,
            ScreenResolutionType screenResolutionType);

        Task<GetPaymentPageResponse<T>> GetPaymentPage<T>(int paymentPageType,
            ScreenResolutionType screenResolutionType);

        Task<GetPaymentPageResponse<T>> GetPaymentPageById<T>(int paymentPageId,
            ScreenResolutionType screenResolutionType);

        /// <summary>
        /// Needs both a page id and an option id, plus a TransactionSource and a funnel id string.
        /// </summary>
        Task<TransactionStatusEntity> CreateTransaction(
            int paymentPageId,
            int paymentOptionId,
            TransactionSource transactionSourceType,
            string tranFunnelId);

        Task<SessionTokenResponse> GetSessionToken();
    }
}
