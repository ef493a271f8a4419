/*
 * Makes sure a font URL has been fetched through the caching layer. Cancelled tokens and null or
 * empty URLs fail at once, and fonts already valid in the cache succeed at once. Anything else is
 * requested over HTTP through a client built with a CachingHandler over the shared CacheManager.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Cache;
using Core.Http;

namespace Slots.Common.Text
{
    public class TextFontDataProvider : ITextFontDataProvider
    {
        private readonly CacheManager _cacheManager;
        private readonly HttpClientFactory _httpClientFactory;

        public TextFontDataProvider(CacheManager cacheManager, HttpClientFactory httpClientFactory)
        {
            _cacheManager = cacheManager;
            _httpClientFactory = httpClientFactory;
        }

        public Task<bool> TryDownloadFontAsync(string url, CancellationToken token)
        {
            if (token.IsCancellationRequested || string.IsNullOrEmpty(url))
                return Task.FromResult(false);

            return IsFontCached(url) ? Task.FromResult(true) : DownloadFontAsync(url, token);
        }

        private async Task<bool> DownloadFontAsync(string url, CancellationToken token)
        {
            try
            {
                // The body stream is opened and disposed without being read here. Only the request
                // passing through the CachingHandler and a success status affect the result.
                using (var client = _httpClientFactory.Create(new CachingHandler(_cacheManager)))
                using (var response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, token))
                using (await response.EnsureSuccessStatusCode().Content.ReadAsStreamAsync())
                {
                }
                return true;
            }
            catch (System.Exception)
            {
                // Any failure, including cancellation or a non-success status, is reported as
                // false rather than thrown.
                return false;
            }
        }

        private bool IsFontCached(string url)
        {
            return _cacheManager.IsValidFileExists(_cacheManager.CreateHash(url));
        }
    }
}
