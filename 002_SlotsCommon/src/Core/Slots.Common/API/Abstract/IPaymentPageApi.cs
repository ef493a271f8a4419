/*
 * Declares payment page lookups by id or by page type, each in a single form and a list form.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Payments;

namespace Slots.Common.API.Abstract
{
    public interface IPaymentPageApi
    {
        Task<PaymentPage> GetPaymentPageByIdAsync(int pageId);

        Task<PaymentPage> GetPaymentPageByTypeAsync(PaymentPageType pageTypeId);

        Task<BatchPaymentPage> GetPaymentPageBatchByTypeAsync(
            PaymentPageType pageTypeId);

        Task<IList<PaymentPage>> GetPaymentPagesByIdsAsync(
            IList<int> pageIds);

        /// <summary>
        /// Overloads the single-type batch lookup; passing a list of page types rather than one
        /// type selects this version at compile time.
        /// </summary>
        Task<IList<BatchPaymentPage>> GetPaymentPageBatchByTypeAsync(
            IList<PaymentPageType> pageTypeIds);
    }
}
