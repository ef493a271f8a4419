/*
 * Builds three POST addresses under the current slot id once, at construction, and exposes each as
 * an async call through the session-checked request conveyor. Start game sends a bare object with
 * no serializer, as form-urlencoded. Spin and free spin send JSON bodies that carry the request
 * GUID; spin also carries the bet token. The server communicator is an empty one for the Maas
 * machine server type.
 */
using ApiCommunication.Network;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.StartGame;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot383.Api
{
    /// <summary>
    /// Slot 383's Maas machine routes (start game, spin, free spin) on the current slot's address, as the other Maas machines.
    /// </summary>
    public class Slot383MaasApi : ApiBaseWithSessionCheck, ISlot383MaasApi
    {
        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _freeSpin;

        public Slot383MaasApi(IRequestConveyorWithSessionCheck requestConveyor, ICurrentSlotIdStorage slotIdStorage)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
        {
            // The slot id is read only here. If the current slot id changes later, this instance
            // keeps calling the routes of the id it was built with.
            _startGame = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/spin");
            _freeSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/freeSpin");
        }

        public Task<Slot383MaasStartGameResponse> StartGameAsync()
        {
            // A null serializer is passed, and the body is an empty object with a form-urlencoded
            // content type, so no request fields are sent by this method.
            return RequestConveyor.MakeRequestAsync<Slot383MaasStartGameResponse>(_startGame, () => new object(), null, "application/x-www-form-urlencoded");
        }

        public Task<Slot383MaasSpinResponse> SpinAsync(string betToken, string requestGuid)
        {
            // The body is built by a factory delegate, then serialized with JsonConvert. The field
            // names are sent exactly as the request type declares them.
            return RequestConveyor.MakeRequestAsync<Slot383MaasSpinResponse>(_spin, () => new DefaultMaasSpinRequest
            {
                betToken = betToken,
                requestGUID = requestGuid
            }, JsonConvert.SerializeObject, "application/json");
        }

        public Task<Slot383MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            // Free spin uses the base request type, so no bet token goes with it, only the GUID.
            return RequestConveyor.MakeRequestAsync<Slot383MaasFreeSpinResponse>(_freeSpin, () => new DefaultMaasSpinRequestBase
            {
                requestGUID = requestGuid
            }, JsonConvert.SerializeObject, "application/json");
        }
    }
}
