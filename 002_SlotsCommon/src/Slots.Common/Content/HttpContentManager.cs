/*
 * Downloads assets by url through an HTTP client whose caching handler works with the cache
 * manager, and keeps each download's bytes in memory by url. Load and OpenStream both go through
 * LoadBytes, which blocks the calling thread until the download ends. UnLoad, and so Dispose,
 * drops the kept bytes, so the next load downloads again.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using Core.Http;
using Monosyne.Content;
using Slots.Common.Cache;
using XLog;

namespace Slots.Common.Content
{
    /// <summary>
    /// Loads assets by their url: downloads them over HTTP through the cache, keeps what it loaded until UnLoad.
    /// </summary>
    public class HttpContentManager : IContentManager
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("HttpContentManager");

        private readonly HttpClientFactory _httpClientFactory;
        private readonly CacheManager _cacheManager;
        /// <summary>
        /// Downloaded bytes by url, guarded by locking on the dictionary itself.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, byte[]> _loaded = new System.Collections.Generic.Dictionary<string, byte[]>();

        public HttpContentManager(HttpClientFactory httpClientFactory, CacheManager cacheManager)
        {
            _httpClientFactory = httpClientFactory;
            _cacheManager = cacheManager;
        }

        public string Tag { get; set; }

        public CancellationToken CancellationToken { get; set; }

        /// <summary>Raised with an item's url when its download ended without its content.</summary>
        public event Action<string> ItemDownloadCompleted;

        public T Load<T>(string assetName)
        {
            var bytes = LoadBytes(assetName);
            if (bytes == null) return default(T);
            // byte[] is the kept array itself, strings are decoded as UTF-8, and any other type
            // gives its default.
            if (typeof(T) == typeof(byte[])) return (T)(object)bytes;
            if (typeof(T) == typeof(string)) return (T)(object)System.Text.Encoding.UTF8.GetString(bytes);
            return default(T);
        }

        public Stream OpenStream(string assetName)
        {
            var bytes = LoadBytes(assetName);
            // A read-only stream over the kept array; each call gives a new stream.
            return bytes == null ? null : new MemoryStream(bytes, false);
        }

        private byte[] LoadBytes(string url)
        {
            // The lock is held only around the dictionary, not during the download, so two callers
            // of the same url can both download it; the later write is kept.
            lock (_loaded)
            {
                if (_loaded.TryGetValue(url, out var known)) return known;
            }

            try
            {
                byte[] bytes;
                using (var client = _httpClientFactory.Create(new CachingHandler(_cacheManager)))
                {
                    // Blocks until the download ends or CancellationToken is cancelled.
                    bytes = client.GetByteArrayAsync(url, CancellationToken).GetAwaiter().GetResult();
                }

                lock (_loaded)
                {
                    _loaded[url] = bytes;
                }
                return bytes;
            }
            catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException || e is IOException)
            {
                // Only network, cancellation and IO errors are caught here: they are logged with
                // the tag and raise ItemDownloadCompleted. Failures are not kept, so a later load
                // tries again.
                Log.Info($"[{Tag}] Downloading by url = {url} is fail", e);
                ItemDownloadCompleted?.Invoke(url);
                // Cancellation reaches the caller; the other caught errors give null.
                if (e is OperationCanceledException) throw;
                return null;
            }
        }

        public void UnLoad()
        {
            lock (_loaded)
            {
                _loaded.Clear();
            }
        }

        public void Dispose()
        {
            UnLoad();
        }
    }
}
