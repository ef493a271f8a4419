using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.API.Model.Collectibles.CardPackages;

namespace Slots.Common.API.Abstract
{
    public interface ICollectiblesApi
    {
        Task<CollectiblesConfigResponse> GetCollectiblesConfigAsync();

        Task<MasterCardPackageInfoResponse> GetCardPackageInfoAsync(IEnumerable<int> packageIds);

        Task<CollectiblesBenefitResponse> GetCollectiblesBenefitsAsync();

        /// <summary>
        /// Saves information about cards, that were picked before player saw them
        /// </summary>
        Task<Model.ServerResponseBase> PostSeenCardsAsync(IEnumerable<int> cardIds, int albumId = 1);
        
        /// <summary>
        /// Get timestamp for latest card pick
        /// </summary>
        Task<CollectedCardTimeStampResponse> GetCollectiblesUserCardTimeStampAsync();
        
        /// <summary>
        /// Get state of user in particular album
        /// </summary>
        Task<ActiveAlbumState> GetCollectiblesUserStateAsync(int albumId);

        /// <summary>
        /// Restart album progress for user
        /// </summary>
        Task<ActiveAlbumState> RestartAlbumAsync(int albumId);
    }
}
