using System.Threading.Tasks;
using Slots.Common.API.Model.Payments;

namespace Slots.Common.Payments.Abstract
{
    /// <summary>
    /// The deposit box's payment pages: a page of the given type for the screen's resolution, from the deposit box API.
    /// </summary>
    public interface IDepositBoxPaymentService
    {
        Task<GetPaymentPageResponse<T>> GetPaymentPage<T>(PaymentPageType paymentPageType, ScreenResolutionType screenResolutionType);
    }
}
