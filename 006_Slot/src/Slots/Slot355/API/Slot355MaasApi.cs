/*
 * Sends this slot's four server calls (start game, spin, free spin and power-play spin) through
 * the session-checking request conveyor from the base class and returns the typed responses. The
 * POST addresses are built once in the constructor from the current slot id, so that id has to be
 * set before the instance is created. Start game posts an empty object as form-urlencoded content,
 * while the three spin calls serialize their bodies as JSON with Newtonsoft.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.PowerPlay;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.StartGame;
using Newtonsoft.Json;
using ServerType = Slots.Common.Network.ServerType;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;

namespace TelmeRia.Slot.Slot.Slot355.Api
{
    public class Slot355MaasApi : ApiBaseWithSessionCheck, ISlot355MaasApi
    {
        private readonly ICurrentSlotIdStorage _slotIdStorage;
        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _freeSpin;
        private readonly RpcAddress _powerPlaySpin;

        /// <summary>
        /// Each address is the slot id followed by a route, so an id of 7 gives 7/spin. Later
        /// changes to the storage do not reach these cached addresses.
        /// </summary>
        public Slot355MaasApi(IRequestConveyorWithSessionCheck requestConveyor, ICurrentSlotIdStorage slotIdStorage) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
        {
            _slotIdStorage = slotIdStorage;
            _startGame = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/spin");
            _freeSpin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/freeSpin");
            _powerPlaySpin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/powerSpin");
        }

        public async Task<Slot355MaasStartGameResponse> StartGameAsync()
        {
            // Unlike the spin calls, no serializer is passed here, and the body is a bare new
            // object.
            return await RequestConveyor.MakeRequestAsync<Slot355MaasStartGameResponse>(
                _startGame,
                () => new object(),
                contentType: "application/x-www-form-urlencoded"
            );
        }

        public Task<Slot355MaasSpinResponse> SpinAsync(string betToken, string requestGuid)
        {
            // Regular spins identify the stake by a bet token, whereas power-play spins send the
            // numeric bet.
            return RequestConveyor.MakeRequestAsync<Slot355MaasSpinResponse>(
                _spin,
                () => new DefaultMaasSpinRequest
                {
                    betToken = betToken,
                    requestGUID = requestGuid
                },
                JsonConvert.SerializeObject,
                "application/json"
            );
        }
            
        public Task<Slot355MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            // Free spins send only the request GUID; no bet goes with them.
            return RequestConveyor.MakeRequestAsync<Slot355MaasFreeSpinResponse>(
                _freeSpin,
                () => new DefaultMaasSpinRequestBase
                {
                    requestGUID = requestGuid
                },
                JsonConvert.SerializeObject,
                "application/json"
            );
        }

        public Task<Slot355MaasPowerPlaySpinResponse> PowerPlaySpinAsync(long spinBet, string requestGuid)
        {
            // The body is passed as a factory, so the conveyor builds it when it invokes the
            // lambda rather than here.
            return RequestConveyor.MakeRequestAsync<Slot355MaasPowerPlaySpinResponse>(
                _powerPlaySpin,
                () => new MaasPowerPlaySpinRequest
                {
                    bet = spinBet,
                    requestGUID = requestGuid
                },
                JsonConvert.SerializeObject,
                "application/json"
            );
        }
    }
}
