/*
 * Fetches payment pages from the payment pages service by id, by type, by a list of ids, or as
 * batches by type. Single lookups GET the fixed "page" address with a request object. A list of
 * ids is instead encoded as repeated pageIds query parameters on a freshly built address. Batch
 * lookups GET the batch-by-type address, and the single-type overload wraps its type in a list and
 * returns the first batch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Payments;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API.Payments
{
    public class PaymentPageApi : ApiBaseWithSessionCheck, IPaymentPageApi
    {
        private const string GetPageAddress = "page";
        private const string GetPageBatchByTypeAddress = "page/batch/byPageTypeId";
        private readonly RpcAddress _getPage;

        public PaymentPageApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.PaymentPages))
        {
            _getPage = CreateAddressGet(GetPageAddress);
        }

        public async Task<PaymentPage> GetPaymentPageByIdAsync(int pageId)
        {
            // ConfigureAwait(false) lets the continuation run without the captured synchronization
            // context.
            return await RequestConveyor.MakeRequestAsync<PaymentPage>(
                _getPage,
                () => new GetPaymentPageByIdRequest
                {
                    pageId = pageId
                }).ConfigureAwait(false);
        }

        public async Task<PaymentPage> GetPaymentPageByTypeAsync(PaymentPageType pageTypeId)
        {
            // Same address as the lookup by id; only the request type differs, and it carries the
            // page type's int value.
            return await RequestConveyor.MakeRequestAsync<PaymentPage>(
                _getPage,
                () => new GetPaymentPageByTypeRequest
                {
                    pageTypeId = (int) pageTypeId
                }).ConfigureAwait(false);
        }
        
        public async Task<IList<PaymentPage>> GetPaymentPagesByIdsAsync(IList<int> pageIds)
        {
            // A single id reuses the by-id request and wraps the page in a list; a null page gives
            // null, not an empty list.
            if (pageIds.Count == 1)
            {
                var singlePaymentPage = await GetPaymentPageByIdAsync(pageIds.First());

                return singlePaymentPage != null
                    ? new List<PaymentPage> { singlePaymentPage }
                    : null;
            }

            // Ids [3, 7] give "pageIds=3&pageIds=7", so the address becomes
            // "page?pageIds=3&pageIds=7"; an empty list gives "page?".
            var getPageIdsQuery = string.Join(
                "&", 
                pageIds.Select(t => $"pageIds={t}"));

            var getPagesByIdsRpc = CreateAddressGet($"{GetPageAddress}?{getPageIdsQuery}");

            // The ids travel in the address, so the request factory returns null.
            return await RequestConveyor.MakeRequestAsync<IList<PaymentPage>>(
                getPagesByIdsRpc,
                () => null).ConfigureAwait(false);
        }
        
        public async Task<BatchPaymentPage> GetPaymentPageBatchByTypeAsync(PaymentPageType pageTypeId)
        {
            var batchOfTypeIds = await GetPaymentPageBatchByTypeAsync(new List<PaymentPageType>
            {
                pageTypeId
            });

            // A null result gives null through ?. and an empty list gives null through
            // FirstOrDefault.
            return batchOfTypeIds?.FirstOrDefault();
        }
        
        public async Task<IList<BatchPaymentPage>> GetPaymentPageBatchByTypeAsync(IList<PaymentPageType> pageTypeIds)
        {
            // Rebuilt on every call, unlike _getPage.
            var getPagesAddress = CreateAddressGet(GetPageBatchByTypeAddress);

            // Each page type enum value is cast to its int id for the request array.
            var response = await RequestConveyor.MakeRequestAsync<BatchPaymentPageResponse>(
                getPagesAddress,
                () => new GetPaymentPageBatchByTypeRequest()
                {
                    pageTypeIds = pageTypeIds.Select(t => (int) t).ToArray()
                }).ConfigureAwait(false);

            // Only the Pages list inside the response wrapper is returned.
            return response.Pages;
        }
    }
}
