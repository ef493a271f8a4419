/*
 * Answers HTTP requests from the file cache when it can, and otherwise downloads, stores and then
 * serves the response, so concurrent requests for the same URI share one download. The first
 * caller to miss the cache registers a waiter list for the URI's path and runs LoadAndStore.
 * Callers that arrive while that list exists get a TaskCompletionSource added to it. When the
 * download ends, the list is taken out of the map and each waiter receives its own response
 * stream, the same exception, or a cancellation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using HttpCompletionOption = System.Net.Http.HttpCompletionOption;

namespace Slots.Common.Cache
{
    public class CachingHandler : DelegatingHandler
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(typeof(CachingHandler).Name);

        private readonly CacheManager _cacheManager;

        /// <summary>
        /// Maps cache file paths to the callers waiting on a download in progress. A key exists
        /// only while that download runs, and all access locks the dictionary.
        /// </summary>
        private readonly Dictionary<string, List<TaskCompletionSource<HttpResponseMessage>>> _waitersMap;

        public CachingHandler(CacheManager cacheManager)
        {
            _cacheManager = cacheManager;
            _waitersMap = new Dictionary<string, List<TaskCompletionSource<HttpResponseMessage>>>();
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var hash = _cacheManager.CreateHash(request.RequestUri.AbsoluteUri);

            lock (_waitersMap)
            {
                List<TaskCompletionSource<HttpResponseMessage>> waiters;
                if (_waitersMap.TryGetValue(hash, out waiters))
                {
                    var tcs = new TaskCompletionSource<HttpResponseMessage>();
                    waiters.Add(tcs);
                    return tcs.Task;
                }
            }

            // The cache is read outside the lock, so the map is checked again below. Another
            // caller may have started a download for this path in the meantime, and without the
            // second check both would download.
            var stream = _cacheManager.Open(hash);
            if (stream != null)
            {
                return Task.FromResult(CreateHttpResponseFromStream(request, stream));
            }

            lock (_waitersMap)
            {
                List<TaskCompletionSource<HttpResponseMessage>> waiters;
                if (_waitersMap.TryGetValue(hash, out waiters))
                {
                    var tcs = new TaskCompletionSource<HttpResponseMessage>();
                    waiters.Add(tcs);
                    return tcs.Task;
                }

                // The list is registered before LoadAndStore is called and before the lock is
                // released, so later callers for the same path join it instead of starting another
                // download.
                waiters = new List<TaskCompletionSource<HttpResponseMessage>>();
                _waitersMap[hash] = waiters;

                return LoadAndStore(hash, request, cancellationToken);
            }
        }

        /// <summary>
        /// Builds a synthetic 200 OK response around a cached stream. ContentLength comes from the
        /// stream, which for a CacheStream excludes the marker.
        /// </summary>
        private static HttpResponseMessage CreateHttpResponseFromStream(HttpRequestMessage request, Stream stream)
        {
            var message = new HttpResponseMessage()
            {
                Content = new StreamContent(stream)
                {
                    Headers = { ContentLength = stream.Length}
                },
                ReasonPhrase = "OK",
                RequestMessage = request,
                StatusCode = System.Net.HttpStatusCode.OK,
                Version = new Version(1, 1)
            };
            return message;
        }

        /// <summary>
        /// Copies the status, reason, version and request message of the network response, but not
        /// its headers, onto a new body stream.
        /// </summary>
        private static HttpResponseMessage CreateHttpResponseFromStream(HttpResponseMessage response, Stream stream)
        {
            var message = new HttpResponseMessage()
            {
                Content = new StreamContent(stream)
                {
                    Headers = { ContentLength = stream.Length }
                },
                ReasonPhrase = response.ReasonPhrase,
                RequestMessage = response.RequestMessage,
                StatusCode = response.StatusCode,
                Version = response.Version
            };
            return message;
        }

		private async Task<HttpResponseMessage> LoadAndStore(string hash, HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                Log.Debug(string.Format("Sending request '{0}'", request.RequestUri));

                var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

                if (!response.IsSuccessStatusCode)
                {
                    // A failed response is not cached. Its body is buffered so each waiter gets a
                    // separate MemoryStream copy while the caller receives the original response,
                    // and because the waiters are removed, later requests try the network again.
                    var body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    var errorWaiters = GetWaitingTaskCompletionSources(hash);
                    if (errorWaiters != null)
                    {
                        foreach (var tcs in errorWaiters)
                        {
                            tcs.SetResult(CreateHttpResponseFromStream(response, new MemoryStream(body)));
                        }
                    }
                    return response;
                }

                // Disposes the network response once its content has been copied into the cache.
                // The caller and each waiter then read their own stream, opened from the stored
                // file.
                using (response)
                {
                    await _cacheManager.Store(response.Content, hash);

                    SetResultForWaitingTasks(hash, response);

                    // Create a new stream to return
                    var stream1 = _cacheManager.Open(hash);
                    return CreateHttpResponseFromStream(response, stream1);
                }
            }
            catch (OperationCanceledException)
            {
                // Waiters share the outcome of a failed download: a cancellation cancels them, any
                // other exception is set on them, and the caller gets the same exception rethrown.
                SetCanceledForWaitingTasks(hash);
                throw;
            }
            catch (Exception ex)
            {
                SetExceptionForWaitingTasks(hash, ex);
                throw;
            }
        }

        private void SetResultForWaitingTasks(string hash, HttpResponseMessage result)
        {
            var tcsList = GetWaitingTaskCompletionSources(hash);
            if (tcsList != null)
            {
                foreach (var tcs in tcsList)
                {
                    var stream2 = _cacheManager.Open(hash);
                    tcs.SetResult(CreateHttpResponseFromStream(result, stream2));
                }
            }
        }

        private void SetExceptionForWaitingTasks(string hash, Exception exception)
        {
            var tcsList = GetWaitingTaskCompletionSources(hash);
            if (tcsList != null)
            {
                foreach (var tcs in tcsList)
                {
                    tcs.SetException(exception);
                }
            }
        }

        private void SetCanceledForWaitingTasks(string hash)
        {
            var tcsList = GetWaitingTaskCompletionSources(hash);
            if (tcsList != null)
            {
                foreach (var tcs in tcsList)
                {
                    tcs.SetCanceled();
                }
            }
        }

        /// <summary>
        /// Removes the list as it returns it, so each waiter is completed once and later requests
        /// go to the cache. Returns null when no list is registered.
        /// </summary>
        private List<TaskCompletionSource<HttpResponseMessage>> GetWaitingTaskCompletionSources(string hash)
        {
            lock (_waitersMap)
            {
                List<TaskCompletionSource<HttpResponseMessage>> waiters;
                if (_waitersMap.TryGetValue(hash, out waiters))
                {
                    _waitersMap.Remove(hash);
                }
                return waiters;
            }
        }
    }
}
