/*
 * Sends this slot's four server calls through the session-checking request conveyor and returns
 * typed responses. The constructor builds one POST address per call from the current slot id. Each
 * method then hands the conveyor its address and a factory for the request body; every call except
 * startGame serializes that body to JSON. SpinAsync is the only method that reads shared data: a
 * stored flag decides whether the spin body carries fast-spin tracking.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.VellaTix.Api;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot377.Api.Request;
using TelmeRia.Slot.Slot.Slot377.Services;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace TelmeRia.Slot.Slot.Slot377.Api
{
    public class Slot377MaasApi : ApiBaseWithSessionCheck, ISlot377MaasApi
    {
        private readonly ISlotSharedDataStorage _sharedDataStorage;
        /// <summary>
        /// These addresses are built once in the constructor, so they keep the slot id that was
        /// current at construction.
        /// </summary>
        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _freeSpin;
        private readonly RpcAddress _pickBonus;

        public Slot377MaasApi(
            IRequestConveyorWithSessionCheck requestConveyor,
            ICurrentSlotIdStorage slotIdStorage,
            ISlotSharedDataStorage sharedDataStorage)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
        {
            _sharedDataStorage = sharedDataStorage;

            // Each path is the slot id followed by the action; a slot id of 377 gives
            // 377/startGame. The pick bonus call posts to playBonusGame.
            _startGame = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/spin");
            _freeSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/freeSpin");
            _pickBonus = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/playBonusGame");
        }

        public async Task<Slot377MaasStartGameResponse> StartGameAsync()
        {
            // startGame posts an empty object as form-urlencoded and passes no serializer, unlike
            // the JSON calls below.
            return await RequestConveyor.MakeRequestAsync<Slot377MaasStartGameResponse>(_startGame,
                () => new object(),
                contentType: "application/x-www-form-urlencoded");
        }

        public Task<Slot377MaasSpinResponse> SpinAsync(string betToken, string requestGuid)
        {
            // ContainsTag is checked first, so Get is reached only when the flag has been stored.
            // A missing or false flag falls through to the plain spin body.
            if (_sharedDataStorage.ContainsTag("IsFastSpinFeatureEnabled") &&
                _sharedDataStorage.Get<bool>("IsFastSpinFeatureEnabled"))
            {
                // The tracking body carries the same bet token and GUID, plus a FastSpin tracking
                // entry set to true.
                return RequestConveyor.MakeRequestAsync<Slot377MaasSpinResponse>(_spin,
                    () => new TrackableMaasSpinRequest
                    {
                        betToken = betToken,
                        requestGUID = requestGuid,
                        trackingData = new Dictionary<TrackingDataType, object>
                        {
                            { TrackingDataType.FastSpin, true }
                        }
                    },
                    request => JsonConvert.SerializeObject(request),
                    contentType: "application/json");
            }

            return RequestConveyor.MakeRequestAsync<Slot377MaasSpinResponse>(_spin,
                () => new DefaultMaasSpinRequest
                {
                    betToken = betToken,
                    requestGUID = requestGuid
                },
                request => JsonConvert.SerializeObject(request),
                contentType: "application/json");
        }

        public Task<Slot377MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            // No bet token is sent for a free spin, only the request GUID, using the base spin
            // request type.
            return RequestConveyor.MakeRequestAsync<Slot377MaasFreeSpinResponse>(_freeSpin,
                () => new DefaultMaasSpinRequestBase
                {
                    requestGUID = requestGuid
                },
                request => JsonConvert.SerializeObject(request),
                contentType: "application/json");
        }

        public Task<Slot377MaasPickBonusResponse> PlayBonusAsync(string requestGuid, string pickPosition)
        {
            // The pick position is sent unchanged as the lower-case pick field.
            return RequestConveyor.MakeRequestAsync<Slot377MaasPickBonusResponse>(_pickBonus,
                () => new Slot377PickBonusRequest
                {
                    requestGUID = requestGuid,
                    pick = pickPosition
                },
                request => JsonConvert.SerializeObject(request),
                contentType: "application/json");
        }
    }
}
