/*
 * Wraps the wheel service's endpoints as async calls sent through the session-checking request
 * conveyor inherited from ApiBaseWithSessionCheck. Fixed addresses are built once in the
 * constructor. Single-wheel lookups build their address on each call from a format template. Spin
 * and collect bodies read the user and session ids from the game session when the conveyor invokes
 * the body factory, so the session must be filled in before those calls are sent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Monosyne.Ext;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Wheel;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API.WheelApi
{
	public class WheelApi : ApiBaseWithSessionCheck, IWheelApi
	{
		private readonly IGameSession _gameSession;
		private readonly RpcAddress _stateAddress;
		private readonly RpcAddress _spinAddress;
		private readonly RpcAddress _collectAddress;
		private readonly RpcAddress _wheelsAddress;
		/// <summary>
		/// Filled with the wheel id on each lookup, e.g. wheelId 42 gives "wheel/setting/42".
		/// </summary>
		private readonly string _wheelMethod = "wheel/setting/{0}";

		public WheelApi(IGameSession gameSession, IRequestConveyorWithSessionCheck requestConveyor)
			: base(requestConveyor, new EmptyServerCommunicator(ServerType.Wheel))
		{
			_gameSession = gameSession;
			_stateAddress = CreateAddressGet("user");
			_spinAddress = CreateAddressPost("wheel/spin");
			_collectAddress = CreateAddressPostWithQueryString("wheel/collect");
			_wheelsAddress = CreateAddressGet("wheel/setting");
		}

		public Task<WheelStateResponse> GetUserStateAsync(WheelType type)
		{
			// No wheel type is sent, so the same user-state request is made whatever type is
			// passed.
			return GetUserStateInternalAsync();
		}

		private Task<WheelStateResponse> GetUserStateInternalAsync()
		{
			return RequestConveyor.MakeRequestAsync<WheelStateResponse>(_stateAddress, () => new { }, contentType: ContentTypeProvider.UrlEncoded);
		}

		public async Task<IList<WheelStateResponseWheel>> GetUserStatesByTypeAsync(WheelType[] types)
		{
			var result = new List<WheelStateResponseWheel>();
			// A null or empty types array returns an empty list without making any request.
			if (types.IsNullOrEmpty())
			{
				return result;
			}

			var response = await GetUserStateInternalAsync();
			// Each wheel's type string is parsed to WheelType, and values that do not parse become
			// WheelType.Unknown. A wheel is kept only when its parsed type is in the requested
			// array.
			result.AddRange(response.Wheels.Where(w => types.Contains(w.Type.ParseValuedEnum(WheelType.Unknown, true))));

			return result;
		}

		public Task<WheelStateResponseWheel> GetWheelAsync(WheelType type, long wheelId)
		{
			return RequestConveyor.MakeRequestAsync<WheelStateResponseWheel>(CreateAddressGet(string.Format(_wheelMethod, wheelId)), () => new { }, contentType: ContentTypeProvider.UrlEncoded);
		}

		public Task<IList<WheelStateResponseWheel>> GetWheelsAsync(WheelType type, IEnumerable<long> wheelIds)
		{
			// The ids are joined with commas, e.g. {3, 7, 12} gives "3,7,12", and an empty
			// sequence gives an empty string.
			return RequestConveyor.MakeRequestAsync<IList<WheelStateResponseWheel>>(_wheelsAddress, () => new WheelsBatchRequest
			{
				wheelIds = string.Join(",", wheelIds)
			}, contentType: ContentTypeProvider.UrlEncoded);
		}

		public Task<WheelSpinResponse> SpinAsync(WheelType type, long wheelId)
		{
			// The spin body is serialized to JSON with Newtonsoft, while the read calls here send
			// URL-encoded content.
			return RequestConveyor.MakeRequestAsync<WheelSpinResponse>(
				_spinAddress,
				() => new WheelSpinRequest
				{
					wheelId = wheelId,
					userId = _gameSession.SessionInfo.userDbId.ToString(),
					sessionId = _gameSession.SessionInfo.sessionId
				},
				JsonConvert.SerializeObject,
				ContentTypeProvider.Json);

		}

		public Task<WheelCollectResponse> CollectAsync(WheelType type, long wheelId)
		{
			// The collect body puts the wheel id in winnerWheelId and is sent URL-encoded, not as
			// JSON like the spin.
			return RequestConveyor.MakeRequestAsync<WheelCollectResponse>(
				_collectAddress,
				() => new WheelCollectRequest
				{
					winnerWheelId = wheelId,
					userId = _gameSession.SessionInfo.userDbId.ToString(),
					sessionId = _gameSession.SessionInfo.sessionId
				},
				contentType: ContentTypeProvider.UrlEncoded);

		}
	}
}
