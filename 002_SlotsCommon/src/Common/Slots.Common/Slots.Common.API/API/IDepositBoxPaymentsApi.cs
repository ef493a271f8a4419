/*
 * Declares one asynchronous call that fetches a payment page for a page type, screen resolution
 * and API version string, with the page content type chosen by the caller through the generic
 * parameter T.
 */
using Slots.Common.API.Model.Payments;
using System.Threading.Tasks;
namespace Slots.Common.API.Abstract
{
    public interface IDepositBoxPaymentsApi
    {
        Task<GetPaymentPageResponse<T>> GetPaymentPage<T>(
            PaymentPageType paymentPageType,
            ScreenResolutionType screenResolutionType,
            string apiVersion);
    }
}
