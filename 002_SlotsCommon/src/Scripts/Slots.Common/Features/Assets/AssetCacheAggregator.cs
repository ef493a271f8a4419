/*
 * Groups the image, sound and font cache managers so callers can query them as one. The existence
 * check succeeds if any of the three reports a valid file for the hash, while hashing is delegated
 * to the image manager alone.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.Cache;

namespace Slots.Common.Assets
{
    public class AssetCacheAggregator
    {
        /// <summary>
        /// Holds the three managers in image, sound, font order, built once in the constructor;
        /// only IsValidFileExists reads it.
        /// </summary>
        private readonly IList<CacheManager> _managers;

        public CacheManager ImageCacheManger { get; }
        public CacheManager SoundCacheManager { get; }
        public CacheManager FontCacheManager { get; }

        public AssetCacheAggregator(CacheManager imageCacheManger,
                                    CacheManager soundCacheManager,
                                    CacheManager fontCacheManager)
        {
            ImageCacheManger = imageCacheManger;
            SoundCacheManager = soundCacheManager;
            FontCacheManager = fontCacheManager;
            _managers = new List<CacheManager>
            {
                ImageCacheManger,
                SoundCacheManager,
                FontCacheManager
            };
        }

        public bool IsValidFileExists(string hash) => _managers.Any(i => i.IsValidFileExists(hash));
        public string CreateHash(string input) => ImageCacheManger.CreateHash(input);
    }
}
