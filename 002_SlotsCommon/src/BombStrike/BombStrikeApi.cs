/*
 * Wraps the bomb strike server. It covers two reads (inventory and game progress), setting a shot
 * multiplier, single and mega shots at a target, and activating the freeze booster. Paths without
 * a parameter are created once in the constructor, while paths that embed an int are created anew
 * on each call. Every request sends an empty object as form content, so all input travels in the
 * path.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.API.Model.BombStrike;
using Slots.Common.Network;
using Slots.Common.API.Abstract;
namespace Slots.Common.API
{
    public class BombStrikeApi : ApiBaseWithSessionCheck, IBombStrikeApi
    {
        public BombStrikeApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.BombStrike))
        {
            _inventoryAddress = CreateAddressGet("inventory");
            _progressAddress = CreateAddressGet("progress");
            _boosterFreezeAddress = CreateAddressPost("booster/freeze");
        }

        public Task<BombStrikeInventoryResponse> GetInventoryAsync()
        {
            return RequestConveyor.MakeRequestAsync<BombStrikeInventoryResponse>(_inventoryAddress, () => new object(),
                contentType: ApiCommunication.Network.Communication.FormContentType);
        }

        public Task<BombStrikeProgressResponse> GetBombStrikeGameProgressAsync()
        {
            return RequestConveyor.MakeRequestAsync<BombStrikeProgressResponse>(_progressAddress, () => new object(),
                contentType: ApiCommunication.Network.Communication.FormContentType);
        }

        /// <summary>
        /// Posts to shot/multiple/{bombAmount}; for example, 3 gives shot/multiple/3. This is the
        /// only address here marked WithExpectNullData, and its result is typed as object.
        /// </summary>
        public Task<object> SetBombMultiplierAsync(int bombAmount)
        {
            return RequestConveyor.MakeRequestAsync<object>(
                CreateAddressPost($"shot/multiple/{bombAmount}").WithExpectNullData(), 
                () => new object(),
                contentType: ApiCommunication.Network.Communication.FormContentType
            );
        }

        /// <summary>
        /// Mega shot and plain shot differ only in the path prefix: targetId 7 gives mega-shot/7
        /// versus shot/7. Both return BombStrikeShotResponse.
        /// </summary>
        public Task<BombStrikeShotResponse> GetBombStrikeMegaShotInfoAsync(int targetId)
        {
            return RequestConveyor.MakeRequestAsync<BombStrikeShotResponse>(
                CreateAddressPost($"mega-shot/{targetId}"), 
                () => new object(),
                contentType: ApiCommunication.Network.Communication.FormContentType
            );
        }

        public Task<BombStrikeShotResponse> GetBombStrikeShotInfoAsync(int targetId)
        {
            return RequestConveyor.MakeRequestAsync<BombStrikeShotResponse>(
                CreateAddressPost($"shot/{targetId}"), 
                () => new object(),
                contentType: ApiCommunication.Network.Communication.FormContentType
            );
        }
        
        /// <summary>
        /// Uses the cached POST address from the constructor, unlike the shot methods, because this
        /// path has no parameter.
        /// </summary>
        public Task<BombStrikeFreezeActivatedResponse> ActivateFreezeBoosterAsync()
        {
            return RequestConveyor.MakeRequestAsync<BombStrikeFreezeActivatedResponse>(
                _boosterFreezeAddress, 
                () => new object(),
                contentType: ApiCommunication.Network.Communication.FormContentType
            );
        }

        private readonly ApiCommunication.Network.RpcAddress _inventoryAddress;
        private readonly ApiCommunication.Network.RpcAddress _progressAddress;
        private readonly ApiCommunication.Network.RpcAddress _boosterFreezeAddress;
    }
}
