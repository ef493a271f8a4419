/*
 * Sends one request to the advertising partner endpoint that confirms an ad transaction for the
 * current user. Unlike the other advertising API, it derives from ApiBase without a
 * session-checked conveyor. The user id is read from the game session when the request body is
 * built.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Advertising;
using Slots.Common.API.Model.Advertising.Common;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
	public class AdvertisingPartnerApi : ApiBase, IAdvertisingPartnerApi
	{
		private readonly IGameSession _gameSession;
		private readonly IRequestConveyorWithAnalytics _requestConveyor;
		private readonly RpcAddress _confirmTransaction;

		public AdvertisingPartnerApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor)
			: base(new EmptyServerCommunicator(ServerType.AdvertisingService))
		{
			_gameSession = gameSession;
			_requestConveyor = requestConveyor;
			// The relative path begins with "../", leaving this address outside the plain
			// advertising method paths.
			_confirmTransaction = CreateAddressGet("../partners/transaction/confirm");
		}

		public Task CheatConfirmAdvertisingTransactionAsync(string transactionKey)
		{
			// The body lambda reads SessionInfo.userDbId when the conveyor builds the request, so
			// SessionInfo must be set by then.
			return _requestConveyor.MakeRequestAsync<object>(_confirmTransaction, 
				() => new AdvertisingTransactionConfirmRequest()
				{
					custom_tranKey = transactionKey,
					custom_userId = _gameSession.SessionInfo.userDbId.ToString(),
				}, contentType: "application/x-www-form-urlencoded");
		}
	}
}
