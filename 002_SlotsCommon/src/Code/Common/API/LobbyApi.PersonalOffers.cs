/*
 * Adds personal-offer purchasing and the constructor to the partial LobbyApi class.
 * PurchaseOfferAsync fills a PurchaseOfferRequestJson inside a delegate, so session, device and ID
 * values are read only when the conveyor invokes it. The request then goes to the
 * PurchasePersonalOffer endpoint through MakeRequestSafe. The constructor stores the game session
 * and ID service that supply those fields, and it passes the device info and the conveyor to the
 * base constructor.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Slots.Common.API.Model.PersonalOffer;
using Slots.Common.Authentication;
using Slots.Common.DeviceInfo;
using Slots.Common.Payments;

namespace Slots.Common.API
{
	public partial class LobbyApi : IPersonalOffersApi, IPaymentServiceApi
	{
		private readonly IGameSession _gameSession;
		private readonly IIdService _idService;

		public async Task<UniformResponse<PurchaseOfferResponseJson>> PurchaseOfferAsync(
			int offerId, ulong? tranFunnellId,
			TransactionSource transactionSource = TransactionSource.PersonalizedOffer)
		{
			var requestData = new PurchaseOfferRequestJson();
			// The request object is created once outside the delegate. Each run of the delegate
			// refills that same instance, so repeated invocations overwrite its fields instead of
			// building new ones.
			Func<object> requestDataDelegate = () =>
			{
				requestData.udid = _idService.GetUdid();
				requestData.user_id = _gameSession.SessionInfo.userDbId.ToString();
				requestData.session_id = _gameSession.SessionInfo.sessionId;
				requestData.purchase_type = (int) PurchaseType.Personal;
				// The format gives the local time as two-digit year through seconds, plus tenths
				// of a second. Two calls from one user within the same tenth of a second therefore
				// produce the same token.
				requestData.transaction_token = _gameSession.UserInfo.userSnId + "_" + System.DateTime.Now.ToString ("yyMMddHHmmssf");
				requestData.receipt_data = null;
				requestData.product_id = null;
				requestData.transaction_source_type_id = (byte) transactionSource;
				requestData.in_app_message_id = 0; // don't support 
				requestData.platform_type_id = 0;
				requestData.offer_id = offerId;
				requestData.device_id = 0;
				requestData.tz = (int) _deviceInfo.TimeZoneOffset;
				requestData.os = string.Format("{0} {1}", _deviceInfo.OsName, _deviceInfo.OsVersion);
				requestData.device = _deviceInfo.DeviceName;
				requestData.ver = _deviceInfo.ApplicationVersion;
				requestData.client_type_id = (int) _gameSession.ClientType;
				// Anonymous sessions send the database user ID here instead of the social-network
				// ID.
				requestData.user_sn_id = _gameSession.AuthenticationState == AuthenticationState.Anonymous ? _gameSession.SessionInfo.userDbId.ToString() : _gameSession.SessionInfo.userSnId;
				requestData.guid = _gameSession.SessionInfo.guid;
				return requestData;
			};

			return await _requestConveyor.MakeRequestSafe<PurchaseOfferResponseJson>(LobbyRawApi.PurchasePersonalOffer,
				requestDataDelegate, new RequestExecutionParams(responseAsPlainString:false)).ConfigureAwait(false);
		}


		public LobbyApi(IDeviceInfo deviceInfo, IGameSession gameSession, IRequestConveyor conveyor,
			IIdService idService)
			: base(deviceInfo, conveyor)
		{
			_gameSession = gameSession;
			_idService = idService;
		}
	}
}
