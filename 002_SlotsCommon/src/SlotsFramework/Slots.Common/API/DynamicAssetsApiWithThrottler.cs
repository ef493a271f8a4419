/*
 * Decorates IDynamicAssetsApi to cap how many asset requests run at once. The cap is read from
 * dynamic config once, in the constructor. A positive value creates a semaphore of that size, and
 * GetAssets and GetAssetsMeta share it. Zero or a negative value creates no semaphore, and every
 * call passes straight to the wrapped API.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.API.Abstract;
using Slots.Common.API.Model.DynamicAssets;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Helpers;
using XLog;

namespace Slots.Common.API
{
    public class DynamicAssetsApiWithThrottler : IDynamicAssetsApiWithThrottler
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DynamicAssetsApiWithThrottler));
        private readonly IDynamicAssetsApi _api;
        private readonly IDynamicConfig _dynamicConfig;
        
        /// <summary>
        /// Null when RequestLimit is not positive. Each use is guarded by the same RequestLimit
        /// &gt; 0 check, so it is never touched while null.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim;
        
        //кол-во одновременных запросов из remote_assets url параметра simultaneous_assets_loading_limit
        // ReSharper disable once InconsistentNaming
        private int RequestLimit;
        
        public DynamicAssetsApiWithThrottler(
            IDynamicAssetsApi api,
            IDynamicConfig dynamicConfig)
        {
            _api = api;
            _dynamicConfig = dynamicConfig;
            
            // Read only here, so later config changes alter neither the limit nor the semaphore
            // size. The long value is narrowed to int.
            RequestLimit = (int)_dynamicConfig
                .GetValueSafe<long>("remote_assets:simultaneous_assets_loading_limit");
            if (RequestLimit > 0)
            {
                _semaphoreSlim = new SemaphoreSlim(RequestLimit);
            }
        }

        public async Task<DynamicAssetPack[]> GetAssets(
            IEnumerable<string> assetIds,
            int resolution,
            float aspectRatio,
            PlatformType platform,
            string applicationVersion)
        {
            if (RequestLimit > 0)
            {
                // The inner call is awaited inside the using block so the semaphore slot stays
                // held until the request finishes. With a limit of 3, a fourth concurrent call of
                // either kind waits for a slot.
                using (await _semaphoreSlim.LockWithTagAsync())
                {
                    return await _api.GetAssets(assetIds, resolution, aspectRatio, platform, applicationVersion);
                }
            }
            
            return await _api.GetAssets(assetIds, resolution, aspectRatio, platform, applicationVersion);
        }

        public async Task<DynamicAssetMetaPack[]> GetAssetsMeta(
            IEnumerable<string> assetIds,
            int resolution,
            float aspectRatio,
            PlatformType platform,
            string applicationVersion)
        {
            if (RequestLimit > 0)
            {
                // Shares the semaphore with GetAssets, so metadata and full-pack requests count
                // against one common limit.
                using (await _semaphoreSlim.LockWithTagAsync())
                {
                    return await _api.GetAssetsMeta(assetIds, resolution, aspectRatio, platform, applicationVersion);
                }
            }
            
            return await _api.GetAssetsMeta(assetIds, resolution, aspectRatio, platform, applicationVersion);
        }
    }
}
