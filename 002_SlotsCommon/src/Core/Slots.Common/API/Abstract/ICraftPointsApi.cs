using System.Threading.Tasks;
using Slots.Common.API.Model.CraftPoints;

namespace Slots.Common.API.Abstract
{
    public interface ICraftPointsApi
    {
        /// <summary>
        /// Fetches user state for crafting points
        /// </summary>
        Task<CraftPointsUserState> GetCraftingPointsUserStateAsync(string pointType, long? albumId = null);

        /// <summary>
        /// Creates user state for crafting points
        /// </summary>
        Task<CraftPointsUserState> CreateCraftingPointsUserStateAsync(string pointType, long? albumId = null);
    }
}
