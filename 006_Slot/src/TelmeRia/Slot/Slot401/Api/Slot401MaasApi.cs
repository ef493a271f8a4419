/*
 * Client for the slot's four server calls. The constructor builds one POST address per call by
 * putting the current slot id in front of the route name, so the slot id is read once, at
 * construction. Each method sends its request through the RequestConveyor inherited from
 * ApiBaseWithSessionCheck. StartGameAsync posts a bare object. The three spin-type calls serialize
 * their payload with Newtonsoft's JsonConvert as "application/json". SpinAsync picks a tracked or
 * a plain payload from a flag in shared storage.
 */
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Network;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.Spin;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot401.Api
{
	public class Slot401MaasApi : ApiBaseWithSessionCheck, ISlot401MaasApi
	{
		private readonly RpcAddress _startGame;
		private readonly RpcAddress _spin;
		private readonly RpcAddress _freeSpin;
		private readonly RpcAddress _reSpin;

		private readonly ISlotSharedDataStorage _sharedDataStorage;

		public Slot401MaasApi(
			IRequestConveyorWithSessionCheck requestConveyor,
			ICurrentSlotIdStorage slotIdStorage,
			ISlotSharedDataStorage sharedDataStorage)
			: base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
		{

			_sharedDataStorage = sharedDataStorage;
			// Example: if CurrentSlotId is 401, the address path becomes "401/startGame", and the
			// other three follow the same pattern.
			_startGame = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/startGame");
			_spin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/spin");
			_freeSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/freeSpin");
			_reSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/reSpin");
		}

		public async Task<Slot401MaasStartGameResponse> StartGameAsync()
		{
			// Unlike the other calls, this passes no serializer or content type, and its payload
			// factory returns an empty object.
			return await RequestConveyor
				.MakeRequestAsync<Slot401MaasStartGameResponse>(_startGame, 
					() => new object());
		}

		public Task<Slot401MaasSpinResponse> SpinAsync(string betToken, string requestGuid)
		{
			// ContainsTag is checked first, so Get<bool> is only called when the key exists. A
			// missing tag or a false value falls through to the plain request.
			if (_sharedDataStorage.ContainsTag("IsFastSpinFeatureEnabled") && _sharedDataStorage.Get<bool>("IsFastSpinFeatureEnabled"))
			{
				// The tracked payload carries the same bet token and GUID, plus trackingData with
				// FastSpin set to true.
				return RequestConveyor.MakeRequestAsync<Slot401MaasSpinResponse>(
					_spin,
					() => new TrackableMaasSpinRequest
					{
						betToken = betToken,
						requestGUID = requestGuid,
						trackingData = new Dictionary<TrackingDataType, object> { [TrackingDataType.FastSpin] = true }
					},
					JsonConvert.SerializeObject,
					"application/json");
			}

			// Plain payload: only the bet token and the request GUID.
			return RequestConveyor.MakeRequestAsync<Slot401MaasSpinResponse>(
				_spin,
				() => new DefaultMaasSpinRequest
				{
					betToken = betToken,
					requestGUID = requestGuid
				},
				JsonConvert.SerializeObject,
				"application/json");
		}
		
		public Task<Slot401MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
		{
			// Free spins use the base request type, which carries no bet token, only the GUID.
			return RequestConveyor.MakeRequestAsync<Slot401MaasFreeSpinResponse>(
				_freeSpin,
				() => new DefaultMaasSpinRequestBase
				{
					requestGUID = requestGuid
				},
				JsonConvert.SerializeObject,
				"application/json");
		}
		
		public Task<Slot401MaasReSpinResponse> ReSpinAsync(string requestGuid)
		{
			// Uses DefaultMaasSpinRequest but sets only requestGUID, so betToken is left unset.
			return RequestConveyor.MakeRequestAsync<Slot401MaasReSpinResponse>(
				_reSpin,
				() => new DefaultMaasSpinRequest
				{
					requestGUID = requestGuid
				},
				JsonConvert.SerializeObject,
				"application/json");
		}
	}
}
