/*
 * Client for the personal offer endpoints, which take snake_case session fields and talk through a
 * client API communicator. All four calls POST to cached addresses. Purchasing fills the request
 * with device and ID details and returns the server's transaction ID, while the other calls use
 * the conveyor's exception-wrapping path. The device info and ID service are consulted only when a
 * purchase request is built.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.DeviceInfo;
using Slots.Common.Network;
using Slots.Common.Payments;
using Slots.Common.API.Model.PersonalOffer;

namespace Slots.Common.API
{
	public class PersonalOffersApi : AuthenticatedApiWithUnderline, IPersonalOffersApi
	{
		private readonly IDeviceInfo _deviceInfo;
        private readonly IIdService _idService;
        private readonly RpcAddress _purchasePersonalOffer;
		private readonly RpcAddress _getPersonalOffers;
		private readonly RpcAddress _checkActiveOffer;
        private readonly RpcAddress _handleTriggeredEvent;

		public PersonalOffersApi(IDeviceInfo deviceInfo, IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor, IIdService idService) :
			base(gameSession, requestConveyor, new ClientApiServerCommunicator(ServerType.Offers))
		{
			_deviceInfo = deviceInfo;
		    _idService = idService;
            _purchasePersonalOffer = CreateAddressPost("public/personaloffer/purchase_offer.do");
			_getPersonalOffers = CreateAddressPost("public/personaloffer/get_po_initial_data.do");
			_checkActiveOffer = CreateAddressPost("public/personaloffer/check_active_offer.do");
		    _handleTriggeredEvent = CreateAddressPost("public/personaloffer/handle_triggered_event.do");
        }

        public async Task<long> PurchaseOfferAsync(int offerId, ulong? tranFunnellId, TransactionSource transactionSource = TransactionSource.PersonalizedOffer)
        {
			// The init lambda runs when the conveyor invokes the factory. The UDID and device data
			// are read at that moment, after user_id and session_id have been filled.
			var response = await RequestConveyor.MakeRequestAsync<PurchaseOfferResponse>(_purchasePersonalOffer, () => CreateAuthenticatedRequest<PurchaseOfferRequest>(x =>
			{
			    x.transaction_source_type_id = (int) transactionSource;
			    // in_app_message_id is always sent as 0 from this path.
			    x.in_app_message_id = 0;
			    x.udid = _idService.GetUdid();
                x.offer_id = offerId;
                x.tz = (int) _deviceInfo.TimeZoneOffset;
                // OS name and version are joined with one space; for example, name "X" and version
                // "1.2" give "X 1.2".
                x.os = _deviceInfo.OsName + " " + _deviceInfo.OsVersion;
                x.device = _deviceInfo.DeviceName;
                x.ver = _deviceInfo.ApplicationVersion;
                // A missing funnel ID is sent as 0.
                x.tranFunnellId = (long?)tranFunnellId ?? 0;
            })).ConfigureAwait(false);

			// Because of ConfigureAwait(false), this line may run off the caller's synchronization
			// context. Only the transaction ID is handed back.
			return response.tran_id;
        }

        public async Task<IEnumerable<UserOffer>> GetPersonalOffersAsync() 
		{
			var response = await RequestConveyor.MakeRequestWithWrapExceptionAsync<UserInitialData>(_getPersonalOffers, CreateAuthenticatedRequest).ConfigureAwait(false);
            // Unwraps the offer list from the initial data response, using the property name as
            // declared.
            return response.UserInitalData;
		}

        public Task<GameOffer> CheckActiveOfferAsync()
        {
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<GameOffer>(_checkActiveOffer, CreateAuthenticatedRequest);
        }

        public Task<GameOffer> HandleTriggeredEventAsync(TriggerType triggerType, IEnumerable<int> offerIds)
        {
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<GameOffer>(_handleTriggeredEvent, 
                () => CreateAuthenticatedRequest<HandleTriggeredEventRequest>(x =>
                {
                    x.trigger_type = (int)triggerType;
                    // Offer IDs are comma-joined when the request is built; for example, IDs 4 and
                    // 9 are sent as "4,9".
                    x.offer_ids = string.Join(",", offerIds);
                }));
        }
    }
}
