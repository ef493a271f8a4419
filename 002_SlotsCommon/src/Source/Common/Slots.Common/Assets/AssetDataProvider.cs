/*
 * Makes sure a remote asset is in the local cache and reports the outcome as a bool, never as an
 * exception. If the hash of the URL already maps to a valid cached file, it succeeds at once;
 * otherwise the URL is requested through an HTTP client built around a CachingHandler on the same
 * CacheManager.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Cache;
using Core.Http;
using Core.Utils;
using Slots.Common.Helpers;

namespace Slots.Common.Assets
{
    public class AssetDataProvider : IAssetDataProvider
    {
        private readonly CacheManager _cacheManager;
        private readonly HttpClientFactory _httpClientFactory;

        public AssetDataProvider(CacheManager cacheManager, HttpClientFactory httpClientFactory)
        {
            _cacheManager = cacheManager;
            _httpClientFactory = httpClientFactory;
        }

        public Task<bool> TryGetAssetAsync(string url, CancellationToken token)
        {
            // A cancelled token or a null or empty URL yields false without touching the cache or
            // the network.
            if (token.IsCancellationRequested || string.IsNullOrEmpty(url))
            {
                return Task.FromResult(false);
            }

            if (IsAssetCached(url))
            {
                return Task.FromResult(true);
            }

            return DownloadAssetAsync(url, token);
        }

        private async Task<bool> DownloadAssetAsync(string url, CancellationToken token)
        {
            try
            {
                // The response stream is opened and then disposed without being read here. Success
                // only means the request got that far through the CachingHandler.
                using (var client = _httpClientFactory.Create(new CachingHandler(_cacheManager)))
                using (await client.GetStreamAsync(url).WithCancellation(token))
                {
                }
                return true;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool IsAssetCached(string url)
        {
            return _cacheManager.IsValidFileExists(_cacheManager.CreateHash(url));
        }
    }
}
