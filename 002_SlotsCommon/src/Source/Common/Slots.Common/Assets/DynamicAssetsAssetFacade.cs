/*
 * Base class for the dynamic-asset facades. It answers whether an asset URL is already cached,
 * using the CacheManager's hash of the URL, and otherwise hands the URL to the injected data
 * provider to fetch. A cancelled token gives false before any check is made.
 */
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Cache;

namespace Slots.Common.Assets
{
    public abstract class DynamicAssetsAssetFacade
    {
        private readonly IAssetDataProvider _assetDataProvider;
        private readonly CacheManager _cacheManager;

        public DynamicAssetsAssetFacade(IAssetDataProvider assetDataProvider, CacheManager cacheManager)
        {
            _assetDataProvider = assetDataProvider;
            _cacheManager = cacheManager;
        }

        public Task<bool> TryCacheAssetIfNotAsync(string assetUrl, CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                return Task.FromResult(false);
            }

            if (IsAssetCached(assetUrl))
            {
                return Task.FromResult(true);
            }

            return _assetDataProvider.TryGetAssetAsync(assetUrl, token);
        }

        public bool IsAssetCached(string assetUrl)
        {
            return _cacheManager.IsValidFileExists(_cacheManager.CreateHash(assetUrl));
        }
    }
}
