using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Crafting;

namespace Slots.Common.API.Abstract
{
    public interface ICraftingApi
    {
        /// <summary>
        /// Get users ctf state
        /// </summary>
        Task<CraftingDataResponse> GetCraftingUserStateAsync();

        /// <summary>
        /// Craft item by item id
        /// </summary>
        /// <param name="itemId"> Internal ctf id</param>
        Task<CraftingCraftActionResponse> CraftItemAsync(int itemId, bool isSpecial);

        Task<List<BoxInfo>> GetPackagesInfoAsync(IEnumerable<long> packageIds);

        Task<CraftingResourceCraftsResponse> GetResourceCraftsAsync(int resourceId);
        
        /// <summary>
        /// Call this method when a ready item was seen by user
        /// </summary>
        Task<object> ConfirmReadyItemSeenAsync(int craftId, bool isSpecial);
        
        /// <summary>
        /// Update user is seen status for ready notifications
        /// </summary>
        Task<object> ConfirmReadyNotificationsSeenAsync(List<int> craftIds, List<int> specialIds);

        /// <summary>
        /// Creates tip jar user state
        /// </summary>
        Task<TipJarState> CreateTipJarUserStateAsync();
    }
}
