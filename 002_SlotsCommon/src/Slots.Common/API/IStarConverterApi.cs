using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.API.Model.Collectibles.ChestStore;

namespace Slots.Common.API
{
    public interface IStarConverterApi
    {
        /// <summary>
        /// Gets the available chest store options.
        /// </summary>
        Task<OptionsResponse> GetOptionsAsync();

        /// <summary>
        /// Converts to a chest store option.
        /// </summary>
        /// <param name="optionId">Option Id to get benefits of.</param>
        /// <returns>Bonus balance</returns>
        Task<ConvertResponse> ConvertAsync(int optionId);

        /// <summary>
        /// Gets the history of the current user's chest store conversions.
        /// </summary>
        Task<ChestHistory> HistoryAsync();

        /// <summary>
        /// Gets the balance of the current user's star converter's star balance.
        /// </summary>
        Task<StarsBalanceResponse> GetStarsBalanceAsync();

        /// <summary>
        /// Gets the chest store bonus balance.
        /// </summary>
        /// <param name="requestId">New Guid for api request.</param>
        Task<PackageBalanceResponse> GetPackageBalanceAsync(string requestId, IEnumerable<int> receivedCardIds);
        
        /// <summary>
        /// Gets the all details for current user progression within the selected album.
        /// </summary>
        /// <param name="albumId">album type ID.</param>
        Task<AlbumRestartConfigResponse> GetRestartAlbumConfigAsync(int albumId);
        
        /// <summary>
        /// Try to restart an album.
        /// </summary>
        Task<AlbumRestartResponse> RestartAlbumAsync(int albumId);
    }
}
