/*
 * Serves assets only from files already in the download cache: the url is hashed to a cache entry
 * and read when that entry is a valid file. Missing or empty names and uncached urls give null,
 * with no download.
 */
using System.IO;
using Monosyne.Content;
using Slots.Common.Cache;

namespace Slots.Common.Content
{
    /// <summary>
    /// Loads assets by their url from the download cache only (what was downloaded before), never from the net.
    /// </summary>
    public class AssetCacheContentManager : IContentManager
    {
        private readonly CacheManager _cacheManager;

        public AssetCacheContentManager(CacheManager cacheManager)
        {
            _cacheManager = cacheManager;
        }

        public T Load<T>(string assetName)
        {
            // The cache stream is disposed here after reading. Strings are read as text and byte[]
            // is copied out; any other type gives its default.
            using (var stream = OpenStream(assetName))
            {
                if (stream == null) return default(T);
                if (typeof(T) == typeof(string)) return (T)(object)new StreamReader(stream).ReadToEnd();
                if (typeof(T) != typeof(byte[])) return default(T);
                var bytes = new MemoryStream();
                stream.CopyTo(bytes);
                return (T)(object)bytes.ToArray();
            }
        }

        /// <summary>
        /// The caller owns the returned stream and must dispose it.
        /// </summary>
        public Stream OpenStream(string assetName)
        {
            if (string.IsNullOrEmpty(assetName)) return null;
            var hash = _cacheManager.CreateHash(assetName);
            return _cacheManager.IsValidFileExists(hash) ? _cacheManager.Open(hash) : null;
        }

        public void Dispose()
        {
        }
    }
}
