/*
 * Sends the three Slot376 server calls through the RequestConveyor that ApiBaseWithSessionCheck
 * provides. The constructor builds the POST addresses from the current slot id once, so a later
 * change of slot id is not reflected. Start game sends an empty object, form-encoded, with no
 * serializer. Spin and free spin serialize their bodies as JSON, and spin also sends the active
 * wild-reel progression read from shared storage.
 */
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Network;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot376.Api.Request;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot376.Api
{
    public interface ISlot376MaasApi
    {
        Task<Slot376MaasStartGameResponse> StartGameAsync();
        Task<Slot376MaasSpinResponse> SpinAsync(string betToken, string requestGuid);
        Task<Slot376MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
    }
    public class Slot376MaasApi : ApiBaseWithSessionCheck, ISlot376MaasApi
    {
        private readonly ISlotSharedDataStorage _sharedDataStorage;
        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _freeSpin;

        public Slot376MaasApi(IRequestConveyorWithSessionCheck requestConveyor, ICurrentSlotIdStorage slotIdStorage,
            ISlotSharedDataStorage sharedDataStorage) : base(requestConveyor,  new EmptyServerCommunicator(ServerType.MaasMachine))
        {
            this._sharedDataStorage = sharedDataStorage;
            // Addresses take the form "<slotId>/<route>"; for example, a slot id of 376 would give
            // "376/startGame".
            _startGame = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/spin");
            _freeSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/freeSpin");
        }
        
        public async Task<Slot376MaasStartGameResponse> StartGameAsync()
        {
            // The body factory returns a bare object and the serializer argument is null, paired
            // with a form-urlencoded content type.
            return await RequestConveyor.MakeRequestAsync<Slot376MaasStartGameResponse>(_startGame,()=>new object(),
                null,"application/x-www-form-urlencoded");
        }
        public Task<Slot376MaasSpinResponse> SpinAsync(string betToken, string requestGuid)
        {
            // Falls back to 0 when no "ActiveProgression" tag is stored, so a spin made before any
            // progression is set sends wildReelSpins = 0.
            var currentProgression = this._sharedDataStorage.ContainsTag("ActiveProgression")
                ? _sharedDataStorage.Get<int>("ActiveProgression")
                : 0;
            // The body lambda captures currentProgression, which was read before the request was
            // made, so the value sent is the one from the moment SpinAsync ran.
            return RequestConveyor.MakeRequestAsync<Slot376MaasSpinResponse>(_spin, () => new Slot376WildReelsSpinRequest
            {
                betToken = betToken,
                requestGUID = requestGuid,
                wildReelSpins = currentProgression
            }, JsonConvert.SerializeObject, "application/json");
        }
        public Task<Slot376MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            // Free spins send only the request GUID through the base request type, with no bet
            // token or progression.
            return RequestConveyor.MakeRequestAsync<Slot376MaasFreeSpinResponse>(_freeSpin, () => new DefaultMaasSpinRequestBase
            {
                requestGUID = requestGuid
            }, JsonConvert.SerializeObject, "application/json");
        }
    }
}
