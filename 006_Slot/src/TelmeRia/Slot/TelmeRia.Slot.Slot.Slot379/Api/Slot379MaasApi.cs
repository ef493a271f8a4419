/*
 * Sends this slot's HTTP POST calls and deserialises each reply into its response type through the
 * session-checked request conveyor. The constructor builds five fixed addresses under the current
 * slot id: start game, spin, free spin, album fetch and album pick. Every call except start game
 * sends a JSON body with a request GUID. Start game sends an empty object with no serializer and a
 * form-encoded content type.
 */
using ApiCommunication.Network;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot379.Features.Album.Data.Dto;
using TelmeRia.Slot.Slot.Slot379.Features.Album.Data.Model;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot379.Api
{
    public class Slot379MaasApi : ApiBaseWithSessionCheck, ISlot379MaasApi
    {
        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _freeSpin;
        private readonly RpcAddress _albumGet;
        private readonly RpcAddress _albumPick;

        /// <summary>
        /// The slot id is read once here, so the addresses keep the id current at construction even
        /// if the storage changes later.
        /// </summary>
        public Slot379MaasApi(IRequestConveyorWithSessionCheck requestConveyor, ICurrentSlotIdStorage slotIdStorage) 
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
        {
            _startGame = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/spin");
            _freeSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/freeSpin");
            _albumGet = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/album");
            _albumPick = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/albumPick");
        }

        public async Task<Slot379MaasStartGameResponse> StartGameAsync()
        {
            // Only this call awaits inside the method; the others hand back the conveyor's task
            // directly.
            return await RequestConveyor.MakeRequestAsync<Slot379MaasStartGameResponse>(_startGame, () => new object(), null, "application/x-www-form-urlencoded");
        }

        /// <summary>
        /// betToken is a string here, sent as the request's betToken together with the GUID.
        /// </summary>
        public Task<Slot379MaasSpinResponse> SpinAsync(string betToken, string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot379MaasSpinResponse>(_spin, () => new DefaultMaasSpinRequest
            {
                betToken = betToken,
                requestGUID = requestGuid
            }, JsonConvert.SerializeObject, "application/json");
        }
        
        /// <summary>
        /// Uses the base spin request, so only requestGUID goes in the body.
        /// </summary>
        public Task<Slot379MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot379MaasFreeSpinResponse>(_freeSpin, () =>
                new DefaultMaasSpinRequestBase
                {
                    requestGUID = requestGuid
                }, JsonConvert.SerializeObject, "application/json");
        }

        /// <summary>
        /// The album fetch reuses the same GUID-only body as free spin.
        /// </summary>
        public Task<Slot379AlbumResponse> AlbumGetAsync(string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot379AlbumResponse>(_albumGet, () =>
                new DefaultMaasSpinRequestBase
                {
                    requestGUID = requestGuid
                }, JsonConvert.SerializeObject, "application/json");
        }

        /// <summary>
        /// index is sent as pickPosition and page as albumPage, alongside the GUID.
        /// </summary>
        public Task<Slot379AlbumPickResponse> AlbumPickAsync(int index, int page, string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot379AlbumPickResponse>(_albumPick, () =>
                new Slot379PickAlbumRequestDto
                {
                    requestGUID = requestGuid,
                    pickPosition = index,
                    albumPage = page,
                }, JsonConvert.SerializeObject, "application/json");
        }
    }
}
