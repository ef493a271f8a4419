/*
 * Two retry decorators built on the same loop. Each attempt runs the inner call; on a qualifying
 * failure, the loop waits until that attempt has lasted at least the minimal time configured for
 * its retry index, then tries again. The retry count equals the length of
 * MinimalResponseTimesInMs, so three entries allow up to four attempts.
 * RepeatRequestHttpServiceDecorator retries only NoResponseException.
 * RepeatLoginTrackingRequestHttpServiceDecorator retries every exception except
 * NoResponseException, ApiResponseException and OperationCanceledException. While the network
 * monitor reports no connection, the wait polls at NetworkCheckIntervalMs instead of sleeping
 * once.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using IClientHttpSettings = Core.Http.IClientHttpSettings;
using Core.Network;
using Playtika.Http;
using Playtika.Http.Exceptions;
using Playtika.Http.Request;
using Playtika.Http.Response;
using Psf.Api.Exceptions;

namespace Slots.Common.Network.PlaytikaHttp
{
    public class RepeatLoginTrackingRequestHttpServiceDecorator : IHttpService
    {
        private readonly IHttpService _httpService;
        private readonly IClientHttpSettings _httpSettings;
        private readonly INetworkStatusMonitor _networkMonitor;

        public RepeatLoginTrackingRequestHttpServiceDecorator(IHttpService httpService, IClientHttpSettings httpSettings, INetworkStatusMonitor networkMonitor)
        {
            _httpService = httpService;
            _httpSettings = httpSettings;
            _networkMonitor = networkMonitor;
        }

        public Task<HttpResponseWithStringContent> GetStringResponseAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            return SendWithRetryPolicy(() => _httpService.GetStringResponseAsync(request, cancellationToken));
        }

        public Task<HttpContentResponse> SendRequestAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            return SendWithRetryPolicy(() => _httpService.SendRequestAsync(request, cancellationToken));
        }

        private async Task<T> SendWithRetryPolicy<T>(Func<Task<T>> requestAction)
        {
            int retryAttemptNumber = 0;
            while (true)
            {
                // Started before each attempt and left running through the wait, so it measures
                // the attempt's duration plus any wait so far.
                var totalProcessingTime = Stopwatch.StartNew();
                // Read on every iteration, so a settings change applies from the next attempt. An
                // empty array means zero retries, and the first failure is rethrown.
                int maxNumberOfRetries = _httpSettings.MinimalResponseTimesInMs.Length;

                try
                {
                    return await requestAction.Invoke().ConfigureAwait(false);
                }
                catch(Exception e) when (e is NoResponseException == false && e is ApiResponseException == false && e is OperationCanceledException == false)
                {
                    if (retryAttemptNumber < maxNumberOfRetries)
                    {
                        // Example with slices [1000, 2000]: the first attempt fails after 300 ms
                        // and waits 700 ms; the second fails after 2500 ms and retries with no
                        // wait; the third failure is rethrown.
                        int minimalTimeSlice = _httpSettings.MinimalResponseTimesInMs[retryAttemptNumber];
                        int timeToSleep = Math.Max(minimalTimeSlice - (int)totalProcessingTime.ElapsedMilliseconds, 0);

                        if (timeToSleep > 0)
                        {
                            // While connected, the rest of the slice is slept in a single delay.
                            if (_networkMonitor.Status.IsConnected)
                            {
                                await Task.Delay(timeToSleep);
                            }
                            
                            // While offline, the loop polls until either the connection returns,
                            // which retries early even before the slice has elapsed, or the slice
                            // has elapsed.
                            while (!_networkMonitor.Status.IsConnected && totalProcessingTime.ElapsedMilliseconds < minimalTimeSlice)
                            {
                                await Task.Delay(_httpSettings.NetworkCheckIntervalMs);
                            }
                        }

                        retryAttemptNumber++;
                    }
                    else
                    {
                        // Once the retries are used up, the last failure propagates with its
                        // original stack trace.
                        throw;
                    }
                }
            }
        }

        public void Dispose()
        {
            _httpService.Dispose();
        }
    }

    /// <summary>
    /// Same timing loop as the class above, but only NoResponseException is retried.
    /// </summary>
    public class RepeatRequestHttpServiceDecorator : IHttpService
    {
        private readonly IHttpService _httpService;
        private readonly IClientHttpSettings _httpSettings;
        private readonly INetworkStatusMonitor _networkMonitor;

        public RepeatRequestHttpServiceDecorator(IHttpService httpService, IClientHttpSettings httpSettings, INetworkStatusMonitor networkMonitor)
        {
            _httpService = httpService;
            _httpSettings = httpSettings;
            _networkMonitor = networkMonitor;
        }

        public Task<HttpResponseWithStringContent> GetStringResponseAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            return SendWithRetryPolicy(() => _httpService.GetStringResponseAsync(request, cancellationToken), request);
        }

        public Task<HttpContentResponse> SendRequestAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            return SendWithRetryPolicy(() => _httpService.SendRequestAsync(request, cancellationToken), request);
        }

        private async Task<T> SendWithRetryPolicy<T>(Func<Task<T>> requestAction, HttpRequest request)
        {
            int retryAttemptNumber = 0;
            while (true)
            {
                var totalProcessingTime = Stopwatch.StartNew();
                int maxNumberOfRetries = _httpSettings.MinimalResponseTimesInMs.Length;
                try
                {
                    return await requestAction.Invoke().ConfigureAwait(false);
                }
                catch (NoResponseException)
                {
                    if (retryAttemptNumber < maxNumberOfRetries)
                    {
                        int minimalTimeSlice = _httpSettings.MinimalResponseTimesInMs[retryAttemptNumber];
                        int timeToSleep = Math.Max(minimalTimeSlice - (int)totalProcessingTime.ElapsedMilliseconds, 0);

                        if (timeToSleep > 0)
                        {
                            if (_networkMonitor.Status.IsConnected)
                            {
                                await Task.Delay(timeToSleep);
                            }
                            
                            while (!_networkMonitor.Status.IsConnected && totalProcessingTime.ElapsedMilliseconds < minimalTimeSlice)
                            {
                                // Polls the connection status at this interval until it reports
                                // connected or the slice has elapsed.
                                await Task.Delay(_httpSettings.NetworkCheckIntervalMs);
                            }
                        }

                        retryAttemptNumber++;
                    }
                    else
                    {
                        // Rethrows the last NoResponseException after the final allowed retry.
                        throw;
                    }
                }
            }
        }

        public void Dispose()
        {
            _httpService.Dispose();
        }
    }
}
