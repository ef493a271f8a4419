/*
 * Fetches payment pages by id from the PaymentPages server and parses each page's SKU data before
 * returning it. A single id goes through GetPaymentPageAsync with the id in the request body,
 * while several ids are packed into a query string on an address built for that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Payments;
using Slots.Common.Network;
using Slots.Common.Utils;

namespace Slots.Common.API;

public class PaymentPageApi : ApiBaseWithSessionCheck, IPaymentPageApi
{
    private const string GetPageByIdAddress = "page";

    private readonly RpcAddress _getPageById;
    
    public PaymentPageApi(RequestConveyor.IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.PaymentPages))
    {
        _getPageById = CreateAddressGet(GetPageByIdAddress);
    }

    public async Task<PaymentPage> GetPaymentPageAsync(int pageId)
    {
        var page = await RequestConveyor.MakeRequestAsync<PaymentPage>(_getPageById,
            () => new GetPaymentPageByIdRequest { pageId = pageId },
            contentType: ApiFormat.FormUrlEncodedX).ConfigureAwait(false);

        page?.ParseSkuData();
        
        return page;
    }

    public async Task<IList<PaymentPage>> GetPaymentPagesAsync(IList<int> pageIds)
    {
        // For example, [7] takes the single-page path and wraps the result in a one-element list,
        // or returns null when that page is null.
        if (pageIds.Count == 1)
        {
            var singlePageResponse = await GetPaymentPageAsync(pageIds.First());

            return singlePageResponse == null ? null : new List<PaymentPage> { singlePageResponse };
        }

        // For ids [3, 5] this builds pageIds=3&pageIds=5, giving the address
        // page?pageIds=3&pageIds=5; an empty list falls through to here and yields page?.
        var getByIdsAddress = string.Join("&", pageIds.Select(t => $"pageIds={t}"));
        
        var pagesAddress = CreateAddressGet(GetPageByIdAddress + "?"+getByIdsAddress);
        
        var response = await RequestConveyor.MakeRequestAsync<IList<PaymentPage>>(pagesAddress,
            () => null,
            contentType: ApiFormat.FormUrlEncodedX).ConfigureAwait(false);
        
        response?.ForEach(t => t?.ParseSkuData());
        
        return response;
    }
}
