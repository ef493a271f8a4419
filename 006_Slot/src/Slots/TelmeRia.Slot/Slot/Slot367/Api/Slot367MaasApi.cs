/*
 * Sends the four Slot367 server calls: start game, spin, free spin and respin. The constructor
 * builds one POST address per call, and each method passes its address, a factory for the request
 * body, a serializer and a content type to the session-checked request conveyor. The conveyor then
 * returns the typed response.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.StartGame;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Slot367MaasFreeSpinResponse = TelmeRia.Slot.Slot.Slot367.Api.Dto.FreeSpins.Slot367MaasFreeSpinResponse;
using Slot367MaasReSpinResponse = TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin.Slot367MaasReSpinResponse;

namespace TelmeRia.Slot.Slot.Slot367.Api
{
    public class Slot367MaasApi : ApiBaseWithSessionCheck, ISlot367MaasApi
    {
        private readonly ApiCommunication.Network.RpcAddress _startGame;
        private readonly ApiCommunication.Network.RpcAddress _spin;
        private readonly ApiCommunication.Network.RpcAddress _freeSpin;
        private readonly ApiCommunication.Network.RpcAddress _reSpin;

        /// <summary>
        /// The base class gets an EmptyServerCommunicator for the MaasMachine server type.
        /// </summary>
        public Slot367MaasApi(IRequestConveyorWithSessionCheck requestConveyor,
            ICurrentSlotIdStorage slotIdStorage)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
        {
            // The slot id is read once here, so every address takes the form "{id}/startGame",
            // "{id}/spin" and so on for the id current at construction.
            _startGame = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/spin");
            _freeSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/freeSpin");
            _reSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/reSpin");
        }

        public async Task<Slot367MaasStartGameResponse> StartGameAsync()
        {
            // Sends an empty object with no serializer as a form-urlencoded body.
            return await RequestConveyor.MakeRequestAsync<Slot367MaasStartGameResponse>(
                _startGame,
                () => new object(),
                null,
                "application/x-www-form-urlencoded");
        }

        /// <summary>
        /// Sends the bet token and request GUID, serialized with Newtonsoft.Json.
        /// </summary>
        public Task<Slot367MaasSpinResponse> SpinAsync(string betToken, string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot367MaasSpinResponse>(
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
        /// Uses the base request type, because a free spin carries only the request GUID.
        /// </summary>
        public Task<Slot367MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot367MaasFreeSpinResponse>(
                _freeSpin,
                () => new DefaultMaasSpinRequestBase()
                {
                    requestGUID = requestGuid
                },
                JsonConvert.SerializeObject,
                "application/json");
        }
        
        public Task<Slot367MaasReSpinResponse> ReSpinAsync(string requestGuid)
        {
            // Only requestGUID is set, so betToken keeps the default value of its type.
            return RequestConveyor.MakeRequestAsync<Slot367MaasReSpinResponse>(
                _reSpin,
                () => new DefaultMaasSpinRequest {requestGUID = requestGuid},
                JsonConvert.SerializeObject,
                "application/json");
        }
    }
}
