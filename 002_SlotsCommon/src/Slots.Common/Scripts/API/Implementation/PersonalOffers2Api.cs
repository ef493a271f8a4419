/*
 * Client for the PersonalOffers2 service: reading the active offer, firing a trigger, purchasing
 * and cancelling a take-or-leave offer. The fixed addresses are built once in the constructor.
 * Trigger addresses are built on each call, because the path holds the trigger type and an
 * optional parameter. When a response from either of the two fetching methods contains a payment
 * page, ParseSkuData is called on it before it is returned.
 */
using ApiCommunication.Network;
using Monosyne.Ext;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.PersonalOffer;
using Slots.Common.API.Model.PersonalOffers2;
using Slots.Common.API.RequestConveyor;
using Slots.Common.DeviceInfo;
using Slots.Common.Utils;
using Newtonsoft.Json;
using Server = Slots.Common.Network.ServerType;

namespace Slots.Common.API
{
    using System.Threading.Tasks;
    using ApiCommunication.API.Infra.Communicators;

    public class PersonalOffers2Api : ApiBaseWithSessionCheck, IPersonalOffers2Api
    {
        /// <summary>
        /// The trigger type's int value fills the placeholder; for example, a trigger type of 5
        /// gives "trigger/5".
        /// </summary>
        private const string RelativeTriggerAddress = "trigger/{0}";
        /// <summary>
        /// Adds the parameter as a query string: "trigger/5" with "abc" gives
        /// "trigger/5?triggerParam=abc".
        /// </summary>
        private const string ParametrizedTriggerFormat = "{0}?triggerParam={1}";
        private const string GetActiveOfferAddress = "activeOffer";
        private const string PurchaseOfferAddress = "purchase";
        private const string CancelTakeOrLeaveAddress = "cancelTakeOrLeaveOffer";

        private readonly RpcAddress _getActiveOffer;
        private readonly RpcAddress _purchaseOffer;
        private readonly RpcAddress _takeOrLeaveOffer;

        public PersonalOffers2Api(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new Infra.Communicators.EmptyServerCommunicator(Server.PersonalOffers2))
        {
            // The only GET here; purchase, cancel and trigger are all POSTs.
            _getActiveOffer = CreateAddressGet(GetActiveOfferAddress).WithExpectNullData();
            _purchaseOffer = CreateAddressPost(PurchaseOfferAddress);
            _takeOrLeaveOffer = CreateAddressPost(CancelTakeOrLeaveAddress);
        }

        public async Task<PersonalOfferResponse<object>> GetActiveOfferAsync()
        {
            // The body is an empty anonymous object, since the endpoint takes no input.
            var data = await RequestConveyor.MakeRequestAsync<PersonalOfferResponse<object>>(_getActiveOffer, () => new { });
            // A null response, or one without a payment page, skips parsing and is returned as it
            // is.
            if (data?.PaymentPage != null)
            {
                var paymentPage = data.PaymentPage;
                paymentPage.ParseSkuData();
            }
            return data;
        }

        public async Task<PersonalOfferResponse<object>> TriggerOfferAsync(TriggerType triggerType, string triggerParam)
        {
            var endPoint = string.Format(RelativeTriggerAddress, (int)triggerType);

            // A null or empty parameter leaves the path as "trigger/{n}", with no query string.
            if (triggerParam.IsNullOrEmpty() == false)
            {
                endPoint = string.Format(ParametrizedTriggerFormat, endPoint, triggerParam);
            }
            // A new address is built on each call and not cached, because the path changes with
            // its arguments.
            var triggerAddress = CreateAddressPost(endPoint).WithExpectNullData();
            var data = await RequestConveyor.MakeRequestAsync<PersonalOfferResponse<object>>(triggerAddress, () => new { });
            if (data?.PaymentPage != null)
            {
                var paymentPage = data.PaymentPage;
                paymentPage.ParseSkuData();
            }
            return data;
        }

        public Task<object> PurchaseOffer(long attributeId)
        {
            // The response comes back as an untyped object; the caller must interpret it.
            return RequestConveyor.MakeRequestAsync<object>(_purchaseOffer, () => new PersonalOffers2PurchaseRequest { attributeId = attributeId });
        }

        public Task<object> CancelTakeOrLeave()
        {
            return RequestConveyor.MakeRequestAsync<object>(_takeOrLeaveOffer, () => new { });
        }
    }
}
