/*
 * Client-side API for the game's server endpoints. Each method sends one request through the
 * session-checking request conveyor and returns the matching typed response. The constructor turns
 * every endpoint path into an RpcAddress field once. Each method pairs one of those fields with a
 * body factory, a serializer and a content type. Start game is the only call that sends a bare
 * object with no serializer and a form-urlencoded content type. Spin sends a bet token and request
 * GUID as JSON. Every other call sends only the request GUID as JSON.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace TelmeRia.Slot.Slot.VellaTix.Api
{
	public class VellaTixApi : ApiBaseWithSessionCheck, IVellaTixApi
	{
		private readonly RpcAddress _startGame;
		private readonly RpcAddress _spin;
		private readonly RpcAddress _jackpotWheelPlay;
		private readonly RpcAddress _freeSpinWheelPlay;
		private readonly RpcAddress _freeSpinWilds;
		private readonly RpcAddress _freeSpinSpins;
		private readonly RpcAddress _freeSpinPrize;
		private readonly RpcAddress _freeSpinWins;
		private readonly RpcAddress _multiplierBonusPlay;
		private readonly RpcAddress _superBonusPlay;

		/// <summary>
		/// Passes the conveyor to the base class together with an EmptyServerCommunicator for
		/// ServerType.Info.
		/// </summary>
		public VellaTixApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor,
			new EmptyServerCommunicator(ServerType.Info))
		{
			// Each path is turned into an address by CreateAddressPost once, here; the readonly
			// fields are then reused by every call.
			_startGame = CreateAddressPost("startGame");
			_spin = CreateAddressPost("spin");
			_jackpotWheelPlay = CreateAddressPost("jackpotWheel/play");
			_multiplierBonusPlay = CreateAddressPost("multiplierBonus/play");
			_freeSpinWheelPlay = CreateAddressPost("freeSpinWheel/play");
			_freeSpinWilds = CreateAddressPost("freeSpinWilds");
			_freeSpinSpins = CreateAddressPost("freeSpinSpins");
			_freeSpinPrize = CreateAddressPost("freeSpinPrize");
			_freeSpinWins = CreateAddressPost("freeSpinWins");
			_superBonusPlay = CreateAddressPost("superFreeSpinCountBonus/play");
		}

		/// <summary>
		/// Takes no arguments, so unlike every other call it carries no request GUID.
		/// </summary>
		public Task<VellaTixStartGameResponse> GetStartGameAsync() =>
			RequestConveyor.MakeRequestAsync<VellaTixStartGameResponse>(_startGame, () => new object(),
				null, "application/x-www-form-urlencoded");

		/// <summary>
		/// The only call that builds the fuller DefaultMaasSpinRequest. The lambda captures
		/// betToken and requestGuid, so the body is produced by a factory rather than passed in
		/// ready-made.
		/// </summary>
		public Task<VellaTixSpinResponse> SpinAsync(string betToken, string requestGuid) =>
			RequestConveyor.MakeRequestAsync<VellaTixSpinResponse>(_spin, () => new DefaultMaasSpinRequest
			{
				betToken = betToken, requestGUID = requestGuid
			}, JsonConvert.SerializeObject, "application/json");

		/// <summary>
		/// The four free-spin calls and the four play calls below share one shape: a
		/// DefaultMaasSpinRequestBase holding only requestGUID, serialized with
		/// JsonConvert.SerializeObject. They differ only in address and response type.
		/// </summary>
		public Task<VellaTixFreeSpinResponse> FreeSpinWinsAsync(string requestGuid) =>
			RequestConveyor.MakeRequestAsync<VellaTixFreeSpinResponse>(_freeSpinWins,
				() => new DefaultMaasSpinRequestBase { requestGUID = requestGuid }, JsonConvert.SerializeObject,
				"application/json");

		public Task<VellaTixFreeSpinResponse> FreeSpinWildAsync(string requestGuid) =>
			RequestConveyor.MakeRequestAsync<VellaTixFreeSpinResponse>(_freeSpinWilds,
				() => new DefaultMaasSpinRequestBase { requestGUID = requestGuid }, JsonConvert.SerializeObject,
				"application/json");

		public Task<VellaTixFreeSpinResponse> FreeSpinSpinsAsync(string requestGuid) =>
			RequestConveyor.MakeRequestAsync<VellaTixFreeSpinResponse>(_freeSpinSpins,
				() => new DefaultMaasSpinRequestBase { requestGUID = requestGuid }, JsonConvert.SerializeObject,
				"application/json");

		public Task<VellaTixFreeSpinResponse> FreeSpinPrizeAsync(string requestGuid) =>
			RequestConveyor.MakeRequestAsync<VellaTixFreeSpinResponse>(_freeSpinPrize,
				() => new DefaultMaasSpinRequestBase { requestGUID = requestGuid }, JsonConvert.SerializeObject,
				"application/json");

		/// <summary>
		/// Its response carries the jackpot reward together with the user balance.
		/// </summary>
		public Task<VellaTixPersonalJackpotPlayResponse> JackpotWheelPlayAsync(string requestGuid) =>
			RequestConveyor.MakeRequestAsync<VellaTixPersonalJackpotPlayResponse>(_jackpotWheelPlay,
				() => new DefaultMaasSpinRequestBase { requestGUID = requestGuid }, JsonConvert.SerializeObject,
				"application/json");

		public Task<VellaTixFreeSpinWheelPlayResponse> FreeSpinWheelPlayAsync(string requestGuid) =>
			RequestConveyor.MakeRequestAsync<VellaTixFreeSpinWheelPlayResponse>(_freeSpinWheelPlay,
				() => new DefaultMaasSpinRequestBase { requestGUID = requestGuid }, JsonConvert.SerializeObject,
				"application/json");

		public Task<VellaTixMultiplierBonusPlayResponse> MultiplierBonusPlayAsync(string requestGuid) =>
			RequestConveyor.MakeRequestAsync<VellaTixMultiplierBonusPlayResponse>(_multiplierBonusPlay,
				() => new DefaultMaasSpinRequestBase { requestGUID = requestGuid }, JsonConvert.SerializeObject,
				"application/json");

		public Task<VellaTixSuperBonusPlayResponse> SuperBonusPlayAsync(string requestGuid) =>
			RequestConveyor.MakeRequestAsync<VellaTixSuperBonusPlayResponse>(_superBonusPlay,
				() => new DefaultMaasSpinRequestBase { requestGUID = requestGuid }, JsonConvert.SerializeObject,
				"application/json");
	}
}
