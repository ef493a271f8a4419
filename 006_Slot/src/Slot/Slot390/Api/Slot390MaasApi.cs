/*
 * Client for the machine's server endpoints: start game, spin, mini-game choice, free spin and
 * respin. The constructor builds one POST address per endpoint under the current slot id. Each
 * method hands the request conveyor a factory for its request body along with the content type.
 * Start game posts an empty form-encoded body, and every other call serializes its body to JSON
 * with Newtonsoft.Json. Spin alone chooses its body type at call time, adding fast-spin tracking
 * data when shared slot data enables that feature.
 */
using ApiCommunication.Network;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot390.Api.Request;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot390.Api
{
    public class Slot390MaasApi : ApiBaseWithSessionCheck, ISlot390MaasApi
    {
        private readonly ICurrentSlotIdStorage _slotIdStorage;
        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _miniGame;
        private readonly RpcAddress _freeSpin;
        private readonly RpcAddress _reSpin;
        private readonly ISlotSharedDataStorage _sharedDataStorage;

        /// <summary>
        /// The base receives an EmptyServerCommunicator for ServerType.MaasMachine, and every
        /// method below sends its request through RequestConveyor.
        /// </summary>
        public Slot390MaasApi(IRequestConveyorWithSessionCheck requestConveyor,
                               ICurrentSlotIdStorage slotIdStorage, 
                               ISlotSharedDataStorage sharedDataStorage)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
        {
            _slotIdStorage = slotIdStorage;
            _sharedDataStorage = sharedDataStorage;

            // Addresses are built once, from the slot id that is current at construction. A later
            // change in _slotIdStorage does not move them, so another slot needs a new instance.
            _startGame = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/spin");
            _miniGame = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/miniGame");
            _freeSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/freeSpin");
            _reSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/reSpin");
        }

        /// <summary>
        /// Sends an empty object as a form-url-encoded body and passes no serializer, unlike the
        /// JSON calls below.
        /// </summary>
        public async Task<Slot390MaasStartGameResponse> GetStartGameAsync()
        {
            return await RequestConveyor.MakeRequestAsync<Slot390MaasStartGameResponse>(_startGame,
                    () => new object(),
                    contentType: "application/x-www-form-urlencoded");
        }

        public Task<Slot390MaasSpinResponse> SpinAsync(string betToken, string requestGuid)
        {
            // Fast spin is on only when the tag exists and its stored bool is true. ContainsTag is
            // checked first, so Get is never asked for a missing tag.
            if (_sharedDataStorage.ContainsTag(nameof(SlotSharedData.IsFastSpinFeatureEnabled)) &&
                _sharedDataStorage.Get<bool>(nameof(SlotSharedData.IsFastSpinFeatureEnabled)))
            {
                return RequestConveyor.MakeRequestAsync<Slot390MaasSpinResponse>(_spin,
                    () => new TrackableMaasSpinRequest(request =>
                    {
                        request.betToken = betToken;
                        request.requestGUID = requestGuid;
                        
                        // Marks the spin as fast for tracking. Apart from this dictionary and the
                        // request type, the body matches the regular branch.
                        request.trackingData = new Dictionary<TrackingDataType, object>
                        {
                            { TrackingDataType.FastSpin, true }
                        };
                    }),
                    JsonConvert.SerializeObject,
                    "application/json");
            }

            return RequestConveyor.MakeRequestAsync<Slot390MaasSpinResponse>(_spin,
                () => new DefaultMaasSpinRequest(request =>
                {
                    request.betToken = betToken;
                    request.requestGUID = requestGuid;
                }),
                JsonConvert.SerializeObject,
                "application/json");
        }

        /// <summary>
        /// Sends the chosen option with the request GUID, passing the choice string through as
        /// given.
        /// </summary>
        public Task<Slot390MaasMiniGameResponse> SelectMiniGameAsync(string requestGuid, string choice)
        {
            return RequestConveyor.MakeRequestAsync<Slot390MaasMiniGameResponse>(_miniGame,
                () => new Slot390MiniGameRequest
                {
                    choice = choice,
                    requestGUID = requestGuid
                },
                JsonConvert.SerializeObject,
                "application/json");
        }

        public Task<Slot390MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            // The free-spin body is the base request type with only the GUID set, so no bet token
            // is sent.
            return RequestConveyor.MakeRequestAsync<Slot390MaasFreeSpinResponse>(_freeSpin,
                () => new DefaultMaasSpinRequestBase(request => request.requestGUID = requestGuid),
                JsonConvert.SerializeObject,
                "application/json");
        }

        public Task<Slot390MaasReSpinResponse> ReSpinAsync(string requestGuid)
        {
            // Uses DefaultMaasSpinRequest but sets only requestGUID, so betToken keeps whatever
            // default that type has.
            return RequestConveyor.MakeRequestAsync<Slot390MaasReSpinResponse>(_reSpin,
                () => new DefaultMaasSpinRequest(request => request.requestGUID = requestGuid),
                JsonConvert.SerializeObject,
                "application/json");
        }
    }
}
