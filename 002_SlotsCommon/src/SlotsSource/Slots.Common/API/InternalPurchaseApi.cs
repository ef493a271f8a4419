/*
 * Talks to the internal purchase service to read virtual currency balances and to buy items
 * identified by page attribute ids. The constructor builds three addresses once, and every call
 * sends its request through the session-checked request conveyor, with the request object produced
 * by a lambda. The single purchase and the benefits purchase share the "purchase" POST address and
 * differ only in the fields they send and the response type they read. Multi-item purchases go to
 * "purchase/multiple".
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.InternalPurchase;
using Slots.Common.API.Model.VirtualCurrency;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Linq;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class InternalPurchaseApi : ApiBaseWithSessionCheck, IInternalPurchaseApi
    {
        readonly RpcAddress _balancesAddress;
        readonly RpcAddress _purchaseAddress;
        readonly RpcAddress _multiplePurchaseAddress;

        public InternalPurchaseApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.InternalPurchase))
        {
            _balancesAddress = CreateAddressGet("balances");
            _purchaseAddress = CreateAddressPost("purchase");
            _multiplePurchaseAddress = CreateAddressPost("purchase/multiple");
        }

        public Task<BalancesResponse> GetBalancesAsync(params VirtualCurrencyType[] currencies)
        {
            // Casts each enum to its int value and joins the values with commas. For example,
            // currencies whose values are 1 and 3 become "1,3".
            var currencyIds = currencies.Select(b => (int)b).ToArray();

            return RequestConveyor.MakeRequestAsync<BalancesResponse>(_balancesAddress, () => new BalancesRequest
            {
                currencyIds = $"{string.Join(",", currencyIds)}"
            });
        }

        /// <summary>
        /// Sends the id as a string, whereas MultiplePurchaseAsync sends its ids as a long array.
        /// </summary>
        public Task<Model.InternalPurchase.InternalPurchaseServicePurchaseResponse> PurchaseAsync(long pageAttributeId)
        {
            return RequestConveyor.MakeRequestAsync<Model.InternalPurchase.InternalPurchaseServicePurchaseResponse>(
                _purchaseAddress,
                () => new InternalPurchaseServicePurchaseRequest { page_attribute_id = pageAttributeId.ToString() }
            );
        }

        /// <summary>
        /// Posts to the same address as PurchaseAsync. The source type and option fields, also
        /// converted to strings, set this request apart, and the reply is read as
        /// InternalPurchaseBenefitsResponse.
        /// </summary>
        public Task<InternalPurchaseBenefitsResponse> PurchaseBenefitsAsync(long pageAttributeId, long transactionSourceTypeId, long optionId) {
            return RequestConveyor.MakeRequestAsync<InternalPurchaseBenefitsResponse>(
                _purchaseAddress,
                () => new InternalPurchaseServicePurchaseRequest {
                    page_attribute_id = pageAttributeId.ToString(),
                    transaction_source_type_id = transactionSourceTypeId.ToString(),
                    pageOptionId = optionId.ToString()
                }
            );
        }
        /// <summary>
        /// The id array and the page id are passed as they are, without conversion to strings.
        /// </summary>
        public Task<Model.InternalPurchase.InternalPurchaseServiceMultiplePurchaseResponse> MultiplePurchaseAsync(long[] pageAttributeIds, int pageId)
        {
            return RequestConveyor.MakeRequestAsync<Model.InternalPurchase.InternalPurchaseServiceMultiplePurchaseResponse>(
                _multiplePurchaseAddress,
                () => new InternalPurchaseServiceMultiplePurchaseRequest { page_attribute_ids = pageAttributeIds, page_id = pageId }
            );
        }
    }
}
