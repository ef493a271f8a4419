/*
 * Sends the slot's four server calls (start game, spin, free spin and respin) through the
 * session-checked request conveyor and returns typed responses. Each route is built once in the
 * constructor from the current slot id, so an instance keeps using the id read at construction.
 * Start game posts an empty object with no serializer as form-encoded content. The other three
 * post JSON serialized by Newtonsoft, carrying the request GUID and, for spin, the bet token.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot354.Api
{
    public class Slot354MaasApi : ApiBaseWithSessionCheck, ISlot354MaasApi
    {
        /// <summary>
        /// Read only in the constructor, to build the four routes.
        /// </summary>
        private readonly ICurrentSlotIdStorage _slotIdStorage;

        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _freeSpin;
        private readonly RpcAddress _reSpin;

        public Slot354MaasApi(
            IRequestConveyorWithSessionCheck requestConveyor, 
            ICurrentSlotIdStorage slotIdStorage)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
        {
            _slotIdStorage = slotIdStorage;
            // Each path is the slot id, a slash, then the action name.
            _startGame = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/spin");
            _freeSpin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/freeSpin");
            _reSpin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/reSpin");
        }

        /// <summary>
        /// Awaits the conveyor call, unlike the other methods, which hand back the conveyor's task
        /// directly.
        /// </summary>
        public async Task<Slot354MaasStartGameResponse> GetStartGameAsync() =>
            await RequestConveyor.MakeRequestAsync<Slot354MaasStartGameResponse>(
                _startGame,
                () => new object(),
                null,
                "application/x-www-form-urlencoded");

        /// <summary>
        /// The lambda captures betToken and requestGuid, so the conveyor gets a factory rather than
        /// a ready body.
        /// </summary>
        public Task<Slot354MaasSpinResponse> SpinAsync(string betToken, string requestGuid) =>
            RequestConveyor.MakeRequestAsync<Slot354MaasSpinResponse>(
                _spin,
                () => new DefaultMaasSpinRequest
                {
                    betToken = betToken,
                    requestGUID = requestGuid
                },
                JsonConvert.SerializeObject,
                "application/json");

        /// <summary>
        /// Uses the base request type and sets only requestGUID.
        /// </summary>
        public Task<Slot354MaasFreeSpinResponse> FreeSpinAsync(string requestGuid) =>
            RequestConveyor.MakeRequestAsync<Slot354MaasFreeSpinResponse>(
                _freeSpin,
                () => new DefaultMaasSpinRequestBase
                {
                    requestGUID = requestGuid
                },
                JsonConvert.SerializeObject,
                "application/json");

        public Task<Slot354MaasReSpinResponse> ReSpinAsync(string requestGuid) =>
            RequestConveyor.MakeRequestAsync<Slot354MaasReSpinResponse>(
                _reSpin,
                () => new DefaultMaasSpinRequest
                {
                    requestGUID = requestGuid
                },
                JsonConvert.SerializeObject,
                "application/json");
    }
}
