/*
 * Sends the four Slot336 server calls (start game, spin, free spin, re-spin) through the
 * session-checking request conveyor kept by the base class. The constructor builds one POST
 * address per call from the slot id, which it reads only once, so an instance stays bound to the
 * slot that was current when it was built. Each method gives the conveyor a factory that builds
 * the body, plus a serializer and a content type, and gets back a typed response.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto;
using Slots.Common.API.Abstract;
using TelmeRia.Shared.Slot;
using ApiCommunication.Network;
using Slots.Common.Network;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot336.Api
{
    [UsedImplicitly]
    public class Slot336MaasApi : ApiBaseWithSessionCheck, ISlot336MaasApi
    {
        private readonly ICurrentSlotIdStorage _slotIdStorage;

        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _freeSpin;
        private readonly RpcAddress _reSpin;

        public Slot336MaasApi(
            IRequestConveyorWithSessionCheck requestConveyor,
            ICurrentSlotIdStorage slotIdStorage) : base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
        {
            _slotIdStorage = slotIdStorage;

            // Each address is the slot id followed by the call name; a slot id of 336 gives
            // "336/startGame".
            _startGame = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/spin");
            _freeSpin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/freeSpin");
            _reSpin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/reSpin");
        }

        public async Task<Slot336MaasStartGameResponse> GetStartGameAsync()
        {
            // Start game posts an empty object as form-urlencoded with a null serializer, so the
            // body carries no request fields.
            return await RequestConveyor.MakeRequestAsync<Slot336MaasStartGameResponse>(_startGame, () => {
                return new object();
            }, null, "application/x-www-form-urlencoded");
        }

        public Task<Slot336MaasSpinResponse> SpinAsync(string betToken, string requestGuid, string requestTime)
        {
            return RequestConveyor.MakeRequestAsync<Slot336MaasSpinResponse>(_spin, () => {
                // The bet token and request GUID are set through the base request types, and the
                // request time is sent inside trackingData under the RequestTime key, not as a
                // top-level field.
                var request = new TrackableMaasSpinRequest();

                (request as DefaultMaasSpinRequest).betToken = betToken;
                (request as DefaultMaasSpinRequestBase).requestGUID = requestGuid;
                request.trackingData = new Dictionary<TrackingDataType, object>() { { TrackingDataType.RequestTime, requestTime } };

                return request;
            }, JsonConvert.SerializeObject, "application/json");
        }

        public Task<Slot336MaasFreeSpinResponse> FreeSpinAsync(string requestGuid, string requestTime)
        {
            return RequestConveyor.MakeRequestAsync<Slot336MaasFreeSpinResponse>(_freeSpin, () => {
                // Free-spin bodies carry only the request GUID and request time; there is no bet
                // token.
                var request = new TrackableMaasSpinRequest();
                (request as DefaultMaasSpinRequestBase).requestGUID = requestGuid;
                request.trackingData = new Dictionary<TrackingDataType, object>() { { TrackingDataType.RequestTime, requestTime } };

                return request;
            }, JsonConvert.SerializeObject, "application/json");
        }

        public Task<Slot336MaasReSpinResponse> ReSpinAsync(string requestGuid, string requestTime)
        {
            return RequestConveyor.MakeRequestAsync<Slot336MaasReSpinResponse>(_reSpin, () => {
                // Builds the same body as the free spin; only the address and the response type
                // differ.
                var request = new TrackableMaasSpinRequest();
                (request as DefaultMaasSpinRequestBase).requestGUID = requestGuid;
                request.trackingData = new Dictionary<TrackingDataType, object>() { { TrackingDataType.RequestTime, requestTime } };

                return request;
            }, JsonConvert.SerializeObject, "application/json");
        }
    }
}
