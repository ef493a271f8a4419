/*
 * Client for the PersonalOffersV3 service, which handles lists of offers keyed by offer id. It can
 * trigger offers, list the active ones, purchase, cancel and record an impression. The
 * active-offers and purchase addresses are fixed in the constructor. Trigger, cancel and
 * impression addresses are built on each call, because they carry the trigger type or offer id in
 * the path. Unlike PersonalOffers2Api, responses are returned as deserialized, with no
 * payment-page post-processing.
 */
using System.Collections.Generic;
using ApiCommunication.Network;
using Monosyne.Ext;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.PersonalOffer;
using Slots.Common.API.Model.PersonalOffers2;
using Slots.Common.API.RequestConveyor;
using Slots.Common.DeviceInfo;
using Server = Slots.Common.Network.ServerType;
using Newtonsoft.Json;
using Slots.Common.Helpers;
using Slots.Common.Payments;
using Slots.Common.Payments.Model;

namespace Slots.Common.API
{
    using System.Threading.Tasks;
    using ApiCommunication.API.Infra.Communicators;

    public class PersonalOffersV3Api : ApiBaseWithSessionCheck, IPersonalOffersV3Api
    {
        private const string RelativeTriggerAddress = "trigger/{0}";
        private const string ParametrizedTriggerFormat = "{0}?triggerParam={1}";
        private const string GetActiveOffersAddress = "activeOffers";
        private const string PurchaseOfferAddress = "purchase";
        /// <summary>
        /// The offer id fills the placeholder, so each offer gets its own path.
        /// </summary>
        private const string CancelOfferAddress = "cancelTakeOrLeaveOffer/{0}";
        private const string ViewOfferAddress = "incrementImpressionCount/{0}";

        private readonly RpcAddress _getActiveOffers;
        private readonly RpcAddress _purchaseOffer;

        public PersonalOffersV3Api(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new Infra.Communicators.EmptyServerCommunicator(Server.PersonalOffersV3))
        {
            _getActiveOffers = CreateAddressGet(GetActiveOffersAddress).WithExpectNullData();
            _purchaseOffer = CreateAddressPost(PurchaseOfferAddress);
        }

        public Task<IList<MultipleOffersOffer>> TriggerOfferAsync(TriggerType triggerType, string triggerParam)
        {
            // Same path rule as the V2 client: "trigger/{n}", plus "?triggerParam=" only when the
            // parameter is non-empty.
            var @params = string.Format(RelativeTriggerAddress, (int)triggerType);

            if (triggerParam.IsNullOrEmpty() == false)
            {
                @params = string.Format(ParametrizedTriggerFormat, @params, triggerParam);
            }
            var triggerAddress = CreateAddressPost(@params).WithExpectNullData();
            return RequestConveyor.MakeRequestAsync<IList<MultipleOffersOffer>>(triggerAddress, () => new { });
        }

        /// <summary>
        /// Lets the caller send any number of query arguments instead of the single triggerParam.
        /// </summary>
        public Task<IList<MultipleOffersOffer>> TriggerOfferWithCustomParamsAsync(TriggerType triggerType, Dictionary<string, string> queryParams)
        {
            var uri = string.Format(RelativeTriggerAddress, (int)triggerType);
            var uriBuilder = new UriQueryBuilder(uri);

            // Each entry is added in the dictionary's enumeration order. An empty dictionary adds
            // none, and a null one throws when foreach starts.
            foreach (var param in queryParams)
            {
                uriBuilder.AppendArgument(param.Key, param.Value);
            }

            var triggerAddress = CreateAddressPost(uriBuilder.Build()).WithExpectNullData();
            return RequestConveyor.MakeRequestAsync<IList<MultipleOffersOffer>>(triggerAddress, () => new { });
        }

        public Task<IList<MultipleOffersOffer>> GetActiveOfferAsync()
        {
            return RequestConveyor.MakeRequestAsync<IList<MultipleOffersOffer>>(_getActiveOffers, () => new { });
        }

        public async Task<long> PurchaseOfferAsync(long attributeId, string offerId, TransactionSource transactionSource, BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default)
        {
            // TransactionSource.Unknown selects the request type that has no
            // transactionSourceTypeId; any other source is sent as its int value. Both shapes send
            // chosenPaymentMethodId as 22 for EPayment and as null otherwise.
            var response = await RequestConveyor.MakeRequestAsync<object>(_purchaseOffer, () => transactionSource != TransactionSource.Unknown ? (object)new PersonalOffersV3PurchaseRequestWithTransactionSource
            {
                attributeId = attributeId,
                offerId = offerId,
                transactionSourceTypeId =  (int) transactionSource,
                chosenPaymentMethodId = billingPaymentMethod == BillingPaymentMethod.EPayment ? 22 : (int?)null
            } : new PersonalOffersV3PurchaseRequest
            {
                attributeId = attributeId,
                offerId = offerId,
                chosenPaymentMethodId = billingPaymentMethod == BillingPaymentMethod.EPayment ? 22 : (int?)null
            });

            // Casting object to long is an unboxing conversion. It succeeds only if the response
            // holds a boxed long, and a null response throws.
            return (long)response;
        }

        public Task CancelOfferAsync(string offerId)
        {
            // Built on each call because the offer id is part of the path.
            var address = CreateAddressPost(string.Format(CancelOfferAddress, offerId)).WithExpectNullData();
            return RequestConveyor.MakeRequestAsync<object>(address, () => new { });
        }

        public Task ViewOfferAsync(string offerId)
        {
            // The only PUT in this client. The offer id goes into the path and the body is empty.
            var address = CreateAddressPut(string.Format(ViewOfferAddress, offerId)).WithExpectNullData();
            return RequestConveyor.MakeRequestAsync<object>(address, () => new { });
        }
    }
}
