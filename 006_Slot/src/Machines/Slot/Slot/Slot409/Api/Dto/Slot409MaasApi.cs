/*
 * Client for the machine's server endpoints: each method posts one request through the inherited
 * request conveyor and returns the typed response task. Addresses are built once in the
 * constructor from the current slot id, so all four routes target the slot that was current at
 * construction. Spin reads a shared-data flag to choose between a plain body and a tracked body.
 * The other methods send fixed body shapes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.StartGame;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using ICurrentSlotIdStorage = TelmeRia.Shared.Slot.ICurrentSlotIdStorage;

namespace TelmeRia.Slot.Slot.Slot409.Api.Dto {
    public class Slot409MaasApi : ApiBaseWithSessionCheck, ISlot409MaasApi {
        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _freeSpin;
        private readonly RpcAddress _reSpin;
        private readonly ISlotSharedDataStorage _sharedDataStorage;

        public Slot409MaasApi(IRequestConveyorWithSessionCheck requestConveyor, ICurrentSlotIdStorage slotIdStorage,
            ISlotSharedDataStorage sharedDataStorage) 
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine)) {
            _sharedDataStorage = sharedDataStorage;
            // For example, with CurrentSlotId 12 the four addresses are built from '12/startGame',
            // '12/spin', '12/freeSpin' and '12/reSpin'.
            _startGame = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/spin");
            _freeSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/freeSpin");
            _reSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/reSpin");
        }

        public Task<Slot409MaasStartGameResponse> StartGameAsync() {
            // Start game sends an empty object with a null serializer argument and a
            // form-urlencoded content type, unlike the JSON calls below.
            return RequestConveyor.MakeRequestAsync<Slot409MaasStartGameResponse>(_startGame, () => new object(), null, "application/x-www-form-urlencoded");
        }

        public Task<Slot409MaasSpinResponse> SpinAsync(string betToken, string requestGuid) {
            // The flag counts as set only when the tag exists and its stored bool is true; a
            // missing tag or a false value both send the plain body.
            bool isTrackingDataEnabled = _sharedDataStorage.ContainsTag("IsFastSpinFeatureEnabled") 
                && _sharedDataStorage.Get<bool>("IsFastSpinFeatureEnabled");
            if (!isTrackingDataEnabled)
            {
                return RequestConveyor.MakeRequestAsync<Slot409MaasSpinResponse>(_spin, 
                    () => new DefaultMaasSpinRequest() {
                        betToken = betToken, requestGUID = requestGuid}, 
                    JsonConvert.SerializeObject, 
                    "application/json");
            }

            // The tracked body adds a trackingData map whose FastSpin entry is true, alongside the
            // same bet token and GUID.
            return RequestConveyor.MakeRequestAsync<Slot409MaasSpinResponse>(_spin, 
                () => new TrackableMaasSpinRequest() {betToken = betToken, requestGUID = requestGuid, trackingData = new Dictionary<TrackingDataType, object> {{TrackingDataType.FastSpin, true}}}, 
                JsonConvert.SerializeObject,
                "application/json");
        }

        public Task<Slot409MaasFreeSpinResponse> FreeSpinAsync(string requestGuid) {
            return RequestConveyor.MakeRequestAsync<Slot409MaasFreeSpinResponse>(_freeSpin, () => new DefaultMaasSpinRequestBase() {requestGUID = requestGuid}, JsonConvert.SerializeObject, "application/json");
        }

        public Task<Slot409MaasReSpinResponse> ReSpinAsync(string requestGuid) {
            // Re-spin sends only the GUID, using the same body type as spin with the bet token
            // left unset.
            return RequestConveyor.MakeRequestAsync<Slot409MaasReSpinResponse>(_reSpin, () => new DefaultMaasSpinRequest() {requestGUID = requestGuid}, JsonConvert.SerializeObject, "application/json");
        }
    }
}
