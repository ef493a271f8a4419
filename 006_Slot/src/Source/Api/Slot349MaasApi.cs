/*
 * Sends the machine's startGame, spin, freeSpin and reSpin calls through the session-checked
 * request conveyor and returns each typed response. The constructor builds the four POST addresses
 * once from the current slot id, so an instance keeps the id it was created with; for example, an
 * id of X gives X/spin. Each call passes a body factory, a serializer and a content type to
 * MakeRequestAsync.
 */
using ApiCommunication.Network;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.StartGame;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using System;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.ReSpin;

namespace TelmeRia.Slot.Slot.Slot349.Api
{
    public class Slot349MaasApi : ApiBaseWithSessionCheck, ISlot349MaasApi
    {
        private readonly ICurrentSlotIdStorage _slotIdStorage;
        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _freeSpin;
        private readonly RpcAddress _reSpin;

        /// <summary>
        /// The base receives an EmptyServerCommunicator for the MaasMachine server type alongside
        /// the conveyor.
        /// </summary>
        public Slot349MaasApi(IRequestConveyorWithSessionCheck requestConveyor, ICurrentSlotIdStorage slotIdStorage) :
            base(requestConveyor, new EmptyServerCommunicator(Slots.Common.Network.ServerType.MaasMachine))
        {
            _slotIdStorage = slotIdStorage;
            _startGame = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/spin");
            _freeSpin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/freeSpin");
            _reSpin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/reSpin");
        }

        public async Task<Slot349MaasStartGameResponse> GetStartGameAsync()
        {
            // Start game sends an empty object with a null serializer and a form-urlencoded
            // content type, unlike the JSON bodies of the other calls.
            return await RequestConveyor.MakeRequestAsync<Slot349MaasStartGameResponse>(_startGame, () => new object(),
                null, "application/x-www-form-urlencoded");
        }

        public Task<Slot349MaasSpinResponse> SpinAsync(string betToken, string requestGuid)
        {
            // The body is built in a lambda, so betToken and requestGUID are read when the
            // conveyor invokes it and are then serialized with JsonConvert.
            return RequestConveyor.MakeRequestAsync<Slot349MaasSpinResponse>(_spin, () =>
                new DefaultMaasSpinRequest
                {
                    betToken = betToken,
                    requestGUID = requestGuid
                }, JsonConvert.SerializeObject, "application/json");
        }

        public Task<Slot349MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            // Free spins send DefaultMaasSpinRequestBase with only requestGUID set.
            return RequestConveyor.MakeRequestAsync<Slot349MaasFreeSpinResponse>(_freeSpin,
                () => new DefaultMaasSpinRequestBase { requestGUID = requestGuid },
                JsonConvert.SerializeObject, "application/json");
        }

        public Task<Slot349MaasReSpinResponse> ReSpinAsync(string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot349MaasReSpinResponse>(_reSpin,
                () => new DefaultMaasSpinRequest { requestGUID = requestGuid },
                JsonConvert.SerializeObject, "application/json");
        }
    }
}
