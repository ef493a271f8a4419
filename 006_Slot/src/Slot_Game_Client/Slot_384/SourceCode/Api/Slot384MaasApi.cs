/*
 * Sends this slot's server requests: start game, spin, free spin, free-spin mode selection and
 * pick bonus play. The constructor builds one POST address per endpoint from the current slot id.
 * Each method then hands its address, a request-body factory, a serializer and a content type to
 * the request conveyor and returns the typed response task. Start game posts an empty form-encoded
 * body, and every other call posts JSON through Newtonsoft. Only spin reads shared storage, which
 * decides whether the body carries fast-spin tracking data.
 */
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.StartGame;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot384.Api
{
    public class Slot384MaasApi : ApiBaseWithSessionCheck, ISlot384MaasApi
    {
        /// <summary>
        /// One address per endpoint, fixed at construction; the slot id is read once there, so a
        /// later change in slot id storage does not reach these addresses.
        /// </summary>
        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _freeSpin;
        private readonly RpcAddress _selectFreeSpinMode;
        private readonly RpcAddress _playBonus;
        /// <summary>
        /// Read on every spin call to check the fast-spin flag.
        /// </summary>
        private readonly ISlotSharedDataStorage _sharedDataStorage;

        /// <summary>
        /// The base receives an EmptyServerCommunicator for the MaasMachine server type; every
        /// method shown here sends through RequestConveyor instead.
        /// </summary>
        public Slot384MaasApi(IRequestConveyorWithSessionCheck requestConveyor, ICurrentSlotIdStorage slotIdStorage, ISlotSharedDataStorage sharedDataStorage)
            : base(requestConveyor, new EmptyServerCommunicator(Slots.Common.Network.ServerType.MaasMachine))
        {
            _sharedDataStorage = sharedDataStorage;
            // Each path is "<slot id>/<endpoint>", so a slot id X gives "X/startGame", "X/spin"
            // and so on. The pick bonus path is "playBonusGame".
            _startGame = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/spin");
            _freeSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/freeSpin");
            _selectFreeSpinMode = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/selectFreeSpinMode");
            _playBonus = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/playBonusGame");
        }

        /// <summary>
        /// Unlike the other calls, this one awaits the conveyor instead of returning its task, and
        /// it sends a fresh empty object with a null serializer and a form-urlencoded content type.
        /// </summary>
        public async Task<Slot384MaasStartGameResponse> StartGameAsync()
        {
            return await RequestConveyor.MakeRequestAsync<Slot384MaasStartGameResponse>(
                _startGame,
                () => new object(),
                null,
                "application/x-www-form-urlencoded");
        }

        /// <summary>
        /// The bet token and request GUID are copied into whichever body type the flag selects.
        /// </summary>
        public Task<Slot384MaasSpinResponse> SpinAsync(string betToken, string requestGuid)
        {
            // The flag counts as on only when the tag exists and its stored bool is true; if the
            // tag is missing, the short-circuit && skips the Get call.
            bool useAnalytics = _sharedDataStorage.ContainsTag("IsFastSpinFeatureEnabled")
                              && _sharedDataStorage.Get<bool>("IsFastSpinFeatureEnabled");

            // Flag off: a plain DefaultMaasSpinRequest with no tracking data.
            if (!useAnalytics)
            {
                return RequestConveyor.MakeRequestAsync<Slot384MaasSpinResponse>(
                    _spin,
                    () => new DefaultMaasSpinRequest { betToken = betToken, requestGUID = requestGuid },
                    JsonConvert.SerializeObject,
                    "application/json");
            }

            // Flag on: a TrackableMaasSpinRequest whose trackingData holds a single entry,
            // FastSpin mapped to true.
            return RequestConveyor.MakeRequestAsync<Slot384MaasSpinResponse>(
                _spin,
                () => new TrackableMaasSpinRequest
                {
                    betToken = betToken,
                    requestGUID = requestGuid,
                    trackingData = new System.Collections.Generic.Dictionary<
                        TelmeRia.Shared.Maas.Api.Dto.TrackingDataType, object>
                    {
                        { TelmeRia.Shared.Maas.Api.Dto.TrackingDataType.FastSpin, true }
                    }
                },
                JsonConvert.SerializeObject,
                "application/json");
        }

        /// <summary>
        /// Free spins send only the request GUID in a DefaultMaasSpinRequestBase; no bet token is
        /// set.
        /// </summary>
        public Task<Slot384MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot384MaasFreeSpinResponse>(
                _freeSpin,
                () => new DefaultMaasSpinRequestBase() { requestGUID = requestGuid },
                JsonConvert.SerializeObject,
                "application/json");
        }

        /// <summary>
        /// Posts the chosen mode string as choice, together with the request GUID, to the
        /// selectFreeSpinMode endpoint.
        /// </summary>
        public Task<Slot384MaasSelectFreeSpinModeResponse> SelectFreeSpinAsync(string requestGuid, string choice)
        {
            return RequestConveyor.MakeRequestAsync<Slot384MaasSelectFreeSpinModeResponse>(
                _selectFreeSpinMode,
                () => new Request.Slot384SelectFreeSpinModeRequest { requestGUID = requestGuid, choice = choice },
                JsonConvert.SerializeObject,
                "application/json");
        }

        /// <summary>
        /// Posts pickId with the request GUID to playBonusGame; the reply carries the pick outcome
        /// and the updated bonus state.
        /// </summary>
        public Task<Slot384PickBonusResponse> PlayPickBonusAsync(int pickId, string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot384PickBonusResponse>(
                _playBonus,
                () => new Slot384PickBonusRequest { requestGUID = requestGuid, pickId = pickId },
                JsonConvert.SerializeObject,
                "application/json");
        }
    }
}
