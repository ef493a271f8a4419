using System.Threading.Tasks;
using Slots.Common.API.Abstract;
using Slots.Common.API.Model.Payments;
using Slots.Common.Payments.Abstract;

namespace Slots.Common.Payments
{
    /// <summary>
    /// Deposit Box Payment Service Wrapper.
    /// Receive Payment pages screen resolution type,
    /// and request payment page from Deposit Box API.
    /// </summary>
    public class DepositBoxPaymentService : IDepositBoxPaymentService
    {
        private const string GetPaymentPageApiVersion = "3.0";
        private readonly IDepositBoxPaymentsApi _depositBoxPaymentsApi;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DepositBoxPaymentService(IDepositBoxPaymentsApi depositBoxPaymentsApi)
        {
            _depositBoxPaymentsApi = depositBoxPaymentsApi;
        }
        
        /// <summary>
        /// Get payment page.
        /// </summary>
        /// <typeparam name="T">Payment page type</typeparam>
        /// <param name="paymentPageType">Payment page type enum</param>
        /// <param name="screenResolutionType">Screen resolution type</param>
        public Task<GetPaymentPageResponse<T>> GetPaymentPage<T>(PaymentPageType paymentPageType, ScreenResolutionType screenResolutionType)
        {
            return _depositBoxPaymentsApi.GetPaymentPage<T>(paymentPageType, screenResolutionType, GetPaymentPageApiVersion);
        }
    }
}
