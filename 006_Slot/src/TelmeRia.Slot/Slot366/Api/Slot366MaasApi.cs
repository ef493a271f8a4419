/*
 * Sends the four game requests for the current slot, which are start game, spin, free spin and
 * re-spin, through a request conveyor that checks the session. Each endpoint address is built once
 * in the constructor from the slot id read at that moment, so the addresses stay tied to that slot
 * for the object's lifetime. Start game posts an empty form-encoded body. The other three post a
 * JSON body carrying the request guid, and spin also carries the bet token.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot366.Api.Dto;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.FreeSpins;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using ApiCommunication.API.Infra.Communicators;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using ApiCommunication.Network;
using Monosyne.Components;

namespace TelmeRia.Slot.Slot.Slot366.Api
{
    public class Slot366MaasApi : ApiBaseWithSessionCheck, ISlot366MaasApi
    {
        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _freeSpin;
        private readonly RpcAddress _reSpin;

        public Slot366MaasApi(
            IRequestConveyorWithSessionCheck requestConveyor,
            ICurrentSlotIdStorage slotIdStorage)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
        {
            // The slot id is read only here; if the stored id changes later, these addresses still
            // point at the earlier slot.
            _startGame = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/spin");
            _freeSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/freeSpin");
            _reSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/reSpin");
        }

        public async Task<Slot366MaasStartGameResponse> StartGameAsync()
        {
            // No serializer is passed, and the body factory returns a bare empty object, sent as
            // form-encoded rather than JSON.
            return await RequestConveyor.MakeRequestAsync<Slot366MaasStartGameResponse>(
                _startGame, () => new object(), null, "application/x-www-form-urlencoded");
        }

        public Task<Slot366MaasSpinResponse> SpinAsync(string betToken, string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot366MaasSpinResponse>(
                _spin, () => new DefaultMaasSpinRequest
                {
                    betToken = betToken,
                    requestGUID = requestGuid
                },  JsonConvert.SerializeObject, "application/json");
        }

        public Task<Slot366MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot366MaasFreeSpinResponse>(
                _freeSpin, () => new DefaultMaasSpinRequestBase
                {
                    requestGUID = requestGuid
                }, JsonConvert.SerializeObject, "application/json");
        }

        /// <summary>
        /// Uses the same request type as spin but leaves the bet token unset, so only the guid is
        /// filled in.
        /// </summary>
        public Task<Slot366MaasReSpinResponse> ReSpinAsync(string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot366MaasReSpinResponse>(
                _reSpin, () => new DefaultMaasSpinRequest
                {
                    requestGUID = requestGuid
                }, JsonConvert.SerializeObject, "application/json");
        }
    }
}
