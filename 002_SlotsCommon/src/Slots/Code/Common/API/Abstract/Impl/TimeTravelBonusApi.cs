/*
 * Client for the time travel bonus service, covering gallery events, info, collect, reset,
 * history, images and settings. Seven addresses are built once in the constructor. Each method
 * makes one request with an empty body through the session-checked conveyor and awaits it with
 * ConfigureAwait(false), so its continuation does not resume on the caller's synchronization
 * context. It uses a BaseServerCommunicator and, unlike the other API classes shown, implements no
 * interface of its own.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.TimeTravelBonus;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class TimeTravelBonusApi : ApiBaseWithSessionCheck
    {
        private readonly RpcAddress _galleryEventsAddress;
        private readonly RpcAddress _infoAddress;
        private readonly RpcAddress _collectAddress;
        private readonly RpcAddress _resetAddress;
        private readonly RpcAddress _historyAddress;
        private readonly RpcAddress _imagesAddress;
        private readonly RpcAddress _settingsAddress;

        public TimeTravelBonusApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new BaseServerCommunicator(ServerType.TimeTravelBonus))
        {
            _galleryEventsAddress = CreateAddressGet("gallery");
            _infoAddress = CreateAddressGet("info");
            // Collect is the only POST address in this class; the other six are GET, including the
            // reset under "cheat/reset".
            _collectAddress = CreateAddressPost("collect");
            _resetAddress = CreateAddressGet("cheat/reset");
            _historyAddress = CreateAddressGet("history");
            _imagesAddress = CreateAddressGet("events/images");
            _settingsAddress = CreateAddressGet("settings");
        }

        /// <summary>
        /// Gallery events come back as a bare array of groups rather than inside a wrapping
        /// response type.
        /// </summary>
        public async Task<GalleryGroupDto[]> GetGalleryEvents()
        {
            return await RequestConveyor.MakeRequestAsync<GalleryGroupDto[]>(_galleryEventsAddress, () => new object()).ConfigureAwait(false); 
        }
        
        public async Task<TtbInfoResponse> GetInfo()
        {
            return await RequestConveyor.MakeRequestAsync<TtbInfoResponse>(_infoAddress, () => new object()).ConfigureAwait(false); 
        }

        public async Task<TtbCollectResponse> GetCollect()
        {
            return await RequestConveyor.MakeRequestAsync<TtbCollectResponse>(_collectAddress, () => new object()).ConfigureAwait(false);
        }

        public async Task<TtbResetResponse> GetReset()
        {
            return await RequestConveyor.MakeRequestAsync<TtbResetResponse>(_resetAddress, () => new object()).ConfigureAwait(false); 
        }
        
        public async Task<TtbHistoryResponse> GetHistory()
        {
            return await RequestConveyor.MakeRequestAsync<TtbHistoryResponse>(_historyAddress, () => new object()).ConfigureAwait(false); 
        }
        
        public async Task<TtbImagesResponse> GetImages()
        {
            return await RequestConveyor.MakeRequestAsync<TtbImagesResponse>(_imagesAddress, () => new object()).ConfigureAwait(false); 
        }

        public async Task<TtbSettingsResponse> GetSettings()
        {
            return await RequestConveyor.MakeRequestAsync<TtbSettingsResponse>(_settingsAddress, () => new object()).ConfigureAwait(false);
        }
    }
}
