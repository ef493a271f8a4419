/*
 * Sends the slot's startGame, spin, freeSpin and reSpin calls through a session-checked request
 * conveyor and returns the Slot336 response types. The four addresses are built once in the
 * constructor from the current slot id. SpinAsync reads a shared-data flag on each call to choose
 * between a tracked fast-spin payload and the plain spin payload. Every call except startGame
 * serializes its payload as JSON.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Network;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Slot.Slot.Slot336.Api;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace TelmeRia.Slot.Slot.Slot400.Api
{
    /// <summary>
    /// Implements ISlot336MaasApi, so Slot400 reuses the Slot336 request and response types and
    /// differs only in the addresses it posts to and the payloads it builds.
    /// </summary>
    public class Slot400MaasApi : ApiBaseWithSessionCheck, ISlot336MaasApi
    {
        private readonly ICurrentSlotIdStorage _slotIdStorage;
        private readonly ISlotSharedDataStorage _sharedDataStorage;
        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _freeSpin;
        private readonly RpcAddress _reSpin;

        /// <summary>
        /// The base class gets an EmptyServerCommunicator for ServerType.MaasMachine; every request
        /// below goes through RequestConveyor.
        /// </summary>
        public Slot400MaasApi(
            IRequestConveyorWithSessionCheck requestConveyor,
            ICurrentSlotIdStorage slotIdStorage,
            ISlotSharedDataStorage sharedDataStorage)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
        {
            _slotIdStorage = slotIdStorage;
            _sharedDataStorage = sharedDataStorage;

            // The slot id is read once here, so this instance keeps posting to these paths even if
            // the current slot id changes later. For an id X the paths are X/startGame, X/spin,
            // X/freeSpin and X/reSpin.
            _startGame = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/spin");
            _freeSpin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/freeSpin");
            _reSpin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/reSpin");
        }

        /// <summary>
        /// Unlike the other calls, startGame sends an empty object with no serializer and a
        /// form-urlencoded content type.
        /// </summary>
        public async Task<Slot336MaasStartGameResponse> GetStartGameAsync() =>
            await RequestConveyor.MakeRequestAsync<Slot336MaasStartGameResponse>(
                _startGame,
                () => new object(),
                null,
                "application/x-www-form-urlencoded");

        public Task<Slot336MaasSpinResponse> SpinAsync(string betToken, string requestGuid, string requestTime)
        {
            // Get is called only after ContainsTag succeeds, so a missing tag falls through to the
            // plain spin request.
            if (_sharedDataStorage.ContainsTag("IsFastSpinFeatureEnabled") &&
                _sharedDataStorage.Get<bool>("IsFastSpinFeatureEnabled"))
            {
                // The tracked payload carries the same bet token and GUID as the plain one, plus
                // trackingData marking the request with FastSpin = true.
                return RequestConveyor.MakeRequestAsync<Slot336MaasSpinResponse>(
                    _spin,
                    () => new TrackableMaasSpinRequest
                    {
                        betToken = betToken,
                        requestGUID = requestGuid,
                        trackingData = new Dictionary<TrackingDataType, object>
                        {
                            { TrackingDataType.FastSpin, true }
                        }
                    },
                    JsonConvert.SerializeObject,
                    "application/json");
            }

            return RequestConveyor.MakeRequestAsync<Slot336MaasSpinResponse>(
                _spin,
                () => new DefaultMaasSpinRequest
                {
                    betToken = betToken,
                    requestGUID = requestGuid
                },
                JsonConvert.SerializeObject,
                "application/json");
        }

        /// <summary>
        /// Free spins send only the request GUID in the base request type, with no bet token.
        /// </summary>
        public Task<Slot336MaasFreeSpinResponse> FreeSpinAsync(string requestGuid, string requestTime) =>
            RequestConveyor.MakeRequestAsync<Slot336MaasFreeSpinResponse>(_freeSpin, () =>
                new DefaultMaasSpinRequestBase { requestGUID = requestGuid },
                JsonConvert.SerializeObject,
                "application/json");

        /// <summary>
        /// Re-spins use DefaultMaasSpinRequest, but only requestGUID is set, so betToken keeps its
        /// default value.
        /// </summary>
        public Task<Slot336MaasReSpinResponse> ReSpinAsync(string requestGuid, string requestTime) =>
            RequestConveyor.MakeRequestAsync<Slot336MaasReSpinResponse>(_reSpin, () =>
                    new DefaultMaasSpinRequest { requestGUID = requestGuid },
                JsonConvert.SerializeObject,
                "application/json");
    }
}
