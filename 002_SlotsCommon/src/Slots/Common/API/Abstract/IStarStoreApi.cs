using Slots.Common.API.Model.Collectibles.StarStore;
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract
{
    public interface IStarStoreApi
    {
        /// <summary>
        /// Get user star store state (base items path)
        /// </summary>
        Task<StarStoreInitInfo> GetCurrentStateAsync();

        /// <summary>
        /// Purchase concrete position in star store
        /// </summary>
        /// <param name="position">selected position</param>
        Task<StarStorePurchaseResponse> PurchaseAsync(int position);
    }
}
