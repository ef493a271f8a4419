/*
 * Declares asynchronous lookups of dynamic assets by id, returning either the full packs or only
 * their metadata.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.DynamicAssets;
using Slots.Common.DeviceInfo;

namespace Slots.Common.API.Abstract
{
    public interface IDynamicAssetsApi
    {
        /// <summary>
        /// Both methods share this parameter list of resolution, aspect ratio, platform and
        /// application version, so one set of filter values serves either call.
        /// </summary>
        Task<DynamicAssetPack[]> GetAssets(IEnumerable<string> assetIds, int resolution,
                                           float aspectRatio, PlatformType platform,
                                           string applicationVersion);

        Task<DynamicAssetMetaPack[]> GetAssetsMeta(IEnumerable<string> assetIds, int resolution,
                                                   float aspectRatio, PlatformType platform,
                                                   string applicationVersion);
    }
}
