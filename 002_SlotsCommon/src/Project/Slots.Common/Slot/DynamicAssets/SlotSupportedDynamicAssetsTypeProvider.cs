/*
 * Fetches the dynamic asset names that the assets service lists for a key, and answers whether a
 * game's slot resources include a given asset type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Slots.Common.API;
using Slots.Common.API.Model;
using Slots.Common.Models.DynamicAssetsService.Dto;
using Monosyne.Ext;

namespace Slots.Common.Slot.DynamicAssets
{
    public class SlotSupportedDynamicAssetsTypeProvider : ISlotSupportedDynamicAssetTypesProvider
    {
        private readonly IDynamicAssetsService _dynamicAssetsService;

        public SlotSupportedDynamicAssetsTypeProvider(IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
        }
        
        public async Task<bool> IsAssetSupportedAsync(int gameId, string assetType)
        {
            // The key is the SlotsResources prefix string with the game id appended directly, for
            // example the prefix followed by 42 for game 42. The type must equal one of the names
            // exactly.
            var supportedAssets = await GetAssetsNamesAsync($"{DynamicAssetKey.SlotsResources.String()}{gameId}");
            return supportedAssets.Contains(assetType);
        }

        public async Task<List<string>> GetAssetsNamesAsync(string assetKey)
        {
            var assetsData = await _dynamicAssetsService.GetRawAssetDataWithCache(assetKey);
            // A null result from the service yields an empty list, so an unknown key makes
            // IsAssetSupportedAsync return false.
            return assetsData == null ? new List<string>() : assetsData.Assets.Select(a => a.Name).ToList();
        }
    }
}
