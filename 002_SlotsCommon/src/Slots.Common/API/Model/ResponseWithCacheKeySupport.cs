/*
 * Caches the results of async fetches per string key, each with an expiry time, and serialises all
 * access through one single-slot semaphore. GetValue takes the lock and returns an unexpired entry
 * if one exists. Otherwise it drops the stale entry and calls GetResult, which awaits the supplied
 * factory and stores any non-null result. LastResponseTimeout of -1 means the stored result never
 * expires. Dispose enters the semaphore before clearing the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Helpers;

namespace Slots.Common.API.Model
{
    public class
        ResponseWithCacheKeySupport<T> : ResponseWithCache, IDisposable
    {        
        private const string DefaultCacheKey = "lastResponse";
        /// <summary>
        /// The count of 1 lets only one GetValue call proceed at a time, even for different keys,
        /// so the factory never runs twice at once.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);
        private readonly Dictionary<string, Tuple<T, DateTime>> _cache = new Dictionary<string, Tuple<T, DateTime>>();

        public ResponseWithCacheKeySupport(int cacheTimeout = 5) : base(cacheTimeout)
        {
        }

        public async Task<T> GetValue(Func<Task<T>> funcGetResponse, string cacheKey = DefaultCacheKey)
        {
            using (await _semaphore.LockWithTagAsync())
            {
                // An entry counts as fresh only while its expiry is strictly later than the
                // current UTC time.
                if (_cache.TryGetValue(cacheKey, out var lastItem) && lastItem.Item2 > DateTime.UtcNow)
                {
                    Log.Info($"Return cached response {lastItem.Item1} by key {cacheKey}");
                    return lastItem.Item1;
                }

                // A non-null lastItem here means the key existed but its entry had expired.
                if (lastItem != null)
                {
                    _cache.Remove(cacheKey);
                }

                return await GetResult(funcGetResponse, cacheKey).ConfigureAwait(false);
            }
        }

        private async Task<T> GetResult(Func<Task<T>> funcGetResponse, string cacheKey)
        {
            var response = await funcGetResponse().ConfigureAwait(false);

            // A null response is not cached, so the next call runs the factory again.
            if (response != null)
            {
                // With LastResponseTimeout 5, a response that arrives at 12:00:00 UTC expires at
                // 12:00:05.
                var expirationTime = LastResponseTimeout == -1 ? DateTime.MaxValue : DateTime.UtcNow.AddSeconds(LastResponseTimeout);
                _cache[cacheKey] = new Tuple<T, DateTime>(response, expirationTime);
            }

            return response;
        }

        public void Dispose()
        {
            _semaphore.EnterAndDispose();
            _cache.Clear();
        }
    }
}
