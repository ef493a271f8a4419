/*
 * Sends the game's three server calls (start game, spin and free spin) through the shared request
 * conveyor and returns each typed response. The endpoint addresses are built once in the
 * constructor from the current slot id. Every later call therefore goes to the slot that was
 * current when the instance was created.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace TelmeRia.Slot.Slot.Slot332.Api
{
    public class Slot332MaasApi : ApiBaseWithSessionCheck, ISlot332MaasApi
    {
        private readonly ICurrentSlotIdStorage _slotIdStorage;
        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _freeSpin;

        /// <summary>
        /// CurrentSlotId is read only here, so if it changes later these three addresses keep the
        /// old id; an id of 7 yields the path 7/spin for every spin.
        /// </summary>
        public Slot332MaasApi(IRequestConveyorWithSessionCheck requestConveyor, ICurrentSlotIdStorage slotIdStorage)
            :base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
        {
            _slotIdStorage = slotIdStorage;
            _startGame = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/spin");
            _freeSpin = CreateAddressPost($"{_slotIdStorage.CurrentSlotId}/freeSpin");
        }

        /// <summary>
        /// Posts an empty object body with a form-urlencoded content type, unlike the spin calls,
        /// which pass JsonConvert.SerializeObject.
        /// </summary>
        public async Task<Slot332MaasStartGameResponse> GetStartGameAsync()
        {
            return await RequestConveyor.MakeRequestAsync<Slot332MaasStartGameResponse>(_startGame,
                () => { return new object(); },
                contentType: "application/x-www-form-urlencoded");
        }

        /// <summary>
        /// The bet token and request GUID travel in a DefaultMaasSpinRequest built by the lambda
        /// handed to the conveyor, with JsonConvert.SerializeObject passed as the serializer.
        /// </summary>
        public Task<Slot332MaasSpinResponse> SpinAsync(string betToken, string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot332MaasSpinResponse>(_spin, () =>
                {
                    return new DefaultMaasSpinRequest()
                    { 
                        betToken = betToken,
                        requestGUID = requestGuid
                    };
                },
                JsonConvert.SerializeObject);
        }

        /// <summary>
        /// Free spins carry no bet token, so only the request GUID is sent, using the base request
        /// type.
        /// </summary>
        public Task<Slot332MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot332MaasFreeSpinResponse>(_freeSpin, () =>
                {
                    return new DefaultMaasSpinRequestBase
                    {
                        requestGUID = requestGuid
                    };
                },
                JsonConvert.SerializeObject);
        }
    }
}
