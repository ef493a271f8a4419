/*
 * Posts a serialized batch body as application/x-amf and returns the response body stream. Each
 * call creates its own HttpClient, with a timeout taken from HttpTimeOutProvider at call time. A
 * busy flag, claimed by TrySetBusy and cleared when ExecutePost finishes, lets a caller keep only
 * one batch in flight per processor.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Core.Http;
using Slots.Common.Exceptions;
using XLog;

namespace Slots.Common.Network
{
    public class HttpRequestProcessor : IHttpRequestProcessor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(typeof(HttpRequestProcessor).Name);

        private readonly HttpClientFactory _httpClientFactory;

        private static int _requestNumber;

        private int _isBusy;

        public bool IsBusy
        {
            get { return _isBusy == 1; }
        }

        public HttpRequestProcessor(HttpClientFactory httpClientFactory)
        {
            _httpClientFactory = httpClientFactory;
        }

        public async Task<System.IO.Stream> ExecutePost(byte[] data, string uri)
        {
            // This counter is static and only labels log lines, so numbers are shared by all
            // processor instances.
            int requestNumber = Interlocked.Increment(ref _requestNumber);
            try
            {
                Log.Debug(string.Format("HTTP Request #{0} sending...", requestNumber));
                var requestStopwatch = Stopwatch.StartNew();

                using (HttpClient httpClient = _httpClientFactory.Create())
                {
                    httpClient.Timeout = TimeSpan.FromSeconds(HttpTimeOutProvider.TimeInSeconds);

                    using (var content = new ByteArrayContent(data))
                    {
                        try
                        {
                            content.Headers.ContentType = new MediaTypeHeaderValue("application/x-amf");
                            HttpResponseMessage message = await httpClient.PostAsync(uri, content).ConfigureAwait(false);
                            // A non-success status throws here and ends in the catch below, as do
                            // network errors and timeouts.
                            message.EnsureSuccessStatusCode();

                            Log.Debug(string.Format("HTTP Request #{0} response read in {1}ms",
                                requestNumber, requestStopwatch.ElapsedMilliseconds));

                            return await message.Content.ReadAsStreamAsync();
                        }
                        catch (Exception e)
                        {
                            // Whatever the cause, the original exception is logged and the caller
                            // receives NoInternetException.
                            Log.Error(
                                string.Format("HTTP request #{0} @{1} timed out",
                                    requestNumber,
                                    uri), e);
                            throw new NoInternetException("Http request timeout");
                        }
                    }
                }
            }
            finally
            {
                // Cleared in finally, so the flag is released on success and on every failure
                // path.
                _isBusy = 0;
            }
        }

        public bool TrySetBusy()
        {
            // Exchange sets the flag to 1 and returns the previous value, so only the caller that
            // saw 0 wins. Concurrent callers get false until ExecutePost clears the flag.
            return Interlocked.Exchange(ref _isBusy, 1) == 0;
        }
    }
}
