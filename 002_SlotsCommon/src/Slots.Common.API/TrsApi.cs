/*
 * Requests client benefits from the Trs service as a JSON POST that carries the current user and
 * session ids. The app key is read from dynamic config once, in the constructor, and added to the
 * address as a query string, so an existing instance does not see later config changes.
 */
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Trs;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Network;
using System.Globalization;
using System.Threading.Tasks;

namespace Slots.Common.API
{
	public class TrsApi : ApiBaseWithSessionCheck, ITrsApi
	{
		private readonly RpcAddress _clientBenefits;
		private readonly IGameSession _gameSession;

		public TrsApi(IRequestConveyorWithSessionCheck requestConveyor, IDynamicConfig dynamicConfig, IGameSession gameSession)
			: base(requestConveyor, new EmptyServerCommunicator(ServerType.Trs))
		{
			_gameSession = gameSession;
			// If GetValue returns null, the concatenation leaves nothing after "appKey=".
			_clientBenefits = CreateAddressPost("clientBenefits?appKey=" + dynamicConfig.GetValue<string>("other:app_key"));
		}

		public Task<BenefitsResponse> GetClientBenefits()
		{
			// The conveyor builds the body lazily. The user id is formatted with the invariant
			// culture, and currency and platform are fixed values.
			return RequestConveyor.MakeRequestAsync<BenefitsResponse>(_clientBenefits,
				() => new BenefitsRequest
				{
					userId = _gameSession.SessionInfo.userDbId.ToString(CultureInfo.InvariantCulture),
					sessionId = _gameSession.SessionInfo.sessionId,
					currency = "USD",
					platform = PlatformType.WP8
				},
				JsonConvert.SerializeObject,
				ContentTypeProvider.Json);
		}
	}
}
