/*
 * Caches the last non-null result of an async fetch for a number of seconds and lets only one
 * fetch run at a time. GetValue takes a one-slot semaphore and returns the cached value while it
 * is younger than the timeout. Otherwise it calls the supplied function and stores the result with
 * the current UTC time. A timeout of -1 keeps a value forever, and Reset drops it so that the next
 * call fetches again.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Slots.Common.Helpers;
using XLog;

namespace Slots.Common.API.Model
{
    public class ResponseWithCache<T> : ResponseWithCache, IDisposable
    {
        protected Tuple<T, DateTime> LastResponse;
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);

        /// <summary>
        /// The default lifetime of 5 seconds applies when no value is given.
        /// </summary>
        public ResponseWithCache(int cacheTimeout = 5) : base(cacheTimeout) { }

        private bool CanUseCachedValue(DateTime? time)
        {
            if (LastResponseTimeout == -1)
            {
                return true;
            }

            // With a timeout of 5, a value stored 3 s ago is reused, but one stored 5 s or more
            // ago triggers a new fetch.
            var passedTimespan = DateTime.UtcNow - time;
            var maxTimespan = TimeSpan.FromSeconds(LastResponseTimeout);
            return passedTimespan < maxTimespan;
        }

        public async Task<T> GetValue(Func<Task<T>> funcGetResponse)
        {
            // Holding the lock across the fetch means that callers arriving during a fetch wait,
            // then receive the freshly cached value instead of starting a second request.
            using (await _semaphore.LockAsync())
            {
                if (LastResponse != null)
                {
                    if (CanUseCachedValue(LastResponse?.Item2))
                    {
                        Log.Trace($"Return cached response {LastResponse.Item1}");
                        return LastResponse.Item1;
                    }
                }

                var response = await funcGetResponse.Invoke();

                // Null results are not cached, so a null response is fetched again on the next
                // call.
                if (response != null)
                {
                    LastResponse = new Tuple<T, DateTime>(response, DateTime.UtcNow);
                }

                return response;
            }
        }

        public void Reset()
        {
            LastResponse = null;
        }

        public void Dispose()
        {
            _semaphore.EnterAndDispose();
        }
    }

    public class ResponseWithCache
    {
        protected readonly int LastResponseTimeout;

        public ResponseWithCache(int cacheTimeout)
        {
            LastResponseTimeout = cacheTimeout;
        }

        /// <summary>
        /// Declared in the non-generic base, so every ResponseWithCache&lt;T&gt; shares this single
        /// logger.
        /// </summary>
        protected static Logger Log = LogManager.Default.GetLogger(nameof(ResponseWithCache));
    }
}
