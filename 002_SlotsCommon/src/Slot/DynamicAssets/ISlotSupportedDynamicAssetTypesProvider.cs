/*
 * Asynchronously answers whether a game id supports a given asset type, and lists the asset names
 * stored under an asset key.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.Slot.DynamicAssets
{
    public interface ISlotSupportedDynamicAssetTypesProvider
    {
        Task<bool> IsAssetSupportedAsync(int gameId, string assetType);
        Task<List<string>> GetAssetsNamesAsync(string assetKey);
    }
}
