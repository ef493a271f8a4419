/*
 * Reads collectibles config, card package info, benefits, collected-card history and album state
 * from the collectibles server, and posts seen cards and album restarts, all through the
 * session-checked conveyor. Addresses that take no argument are built once in the constructor.
 * Album-specific addresses are rebuilt on each call from the album id and stored in fields that
 * the next call overwrites. Lists of ids are sent as one comma-joined string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.API.Model.Collectibles.CardPackages;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class CollectiblesApi : ApiBaseWithSessionCheck, ICollectiblesApi
    {
        private readonly RpcAddress _configAddress;
        private readonly RpcAddress _chestTypesAddress;
        private readonly RpcAddress _benefitsAddress;
        private readonly RpcAddress _cardTimeStampAddress;
        /// <summary>
        /// Each call replaces this address before sending, so it only ever holds the one used by
        /// the latest call.
        /// </summary>
        private RpcAddress _collectiblesCardSeen;
        private RpcAddress _collectiblesAlbumState;
        private RpcAddress _restartAddress;

        public CollectiblesApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new BaseServerCommunicator(ServerType.Collectibles))
        {
            _configAddress = CreateAddressGet("collectiblesConfig");
            _chestTypesAddress = CreateAddressGet("masterCardPackagesInfo");
            _benefitsAddress = CreateAddressGet("collectiblesBenefits");
            _cardTimeStampAddress = CreateAddressGet("history/collected");
        }

        public Task<CollectiblesConfigResponse> GetCollectiblesConfigAsync()
        {
            return RequestConveyor.MakeRequestAsync<CollectiblesConfigResponse>(_configAddress, () => new {});
        }

        public Task<MasterCardPackageInfoResponse> GetCardPackageInfoAsync(IEnumerable<int> packageIds)
        {
            // The ids are joined inside the request factory, so the sequence is read when the
            // conveyor builds the body, not when this method is called. For ids 3, 7 and 9 the
            // field becomes "3,7,9".
            return RequestConveyor.MakeRequestAsync<MasterCardPackageInfoResponse>(_chestTypesAddress,
                () => new MasterCardPackageInfoRequest()
                    .With(x => x.package_ids = string.Join(",", packageIds)));
        }

        public Task<CollectiblesBenefitResponse> GetCollectiblesBenefitsAsync()
        {
            return RequestConveyor.MakeRequestAsync<CollectiblesBenefitResponse>(_benefitsAddress, () => new {});
        }

        public Task<ServerResponseBase> PostSeenCardsAsync(IEnumerable<int> cardIds, int albumId = 1)
        {
            // albumId defaults to 1 and is placed in the path, so album 4 posts to
            // album/4/cards/seen. The address is marked as expecting null data.
            _collectiblesCardSeen = CreateAddressPost($"album/{albumId}/cards/seen").WithExpectNullData();
            return RequestConveyor.MakeRequestAsync<ServerResponseBase>(_collectiblesCardSeen,
                () => new CollectiblesSeenCardsRequest()
                    .With(x => x.card_ids = string.Join(",", cardIds)));
        }

        public Task<CollectedCardTimeStampResponse> GetCollectiblesUserCardTimeStampAsync()
        {
            return RequestConveyor.MakeRequestAsync<CollectedCardTimeStampResponse>(_cardTimeStampAddress, () => new { });
        }

        public Task<ActiveAlbumState> GetCollectiblesUserStateAsync(int albumId)
        {
            _collectiblesAlbumState = CreateAddressGet($"album/{albumId}/state");
            return RequestConveyor.MakeRequestAsync<ActiveAlbumState>(_collectiblesAlbumState, () => new {});
        }
        
        public Task<ActiveAlbumState> RestartAlbumAsync(int albumId)
        {
            // Restart is a POST with an empty body, and its reply is read as the same
            // ActiveAlbumState type that the state query returns.
            _restartAddress = CreateAddressPost($"album/{albumId}/restart");
            return RequestConveyor.MakeRequestAsync<ActiveAlbumState>(_restartAddress, () => new {}); 
        }
    }
}
