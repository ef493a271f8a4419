/*
 * Writes one log line for each request and one for its outcome. Both carry the same per-instance
 * sequence number, so a "[n] ->" request line pairs with its "[n] <-" response or error line.
 * Request lines show the method, the URL, the body decoded as UTF-8, and the headers with
 * sensitive values masked. String responses show the status and the content re-rendered through a
 * JSON formatter when it parses; content responses show only the status code. Exceptions are
 * logged at Error level and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ClientLibraries.Common.Logger;
using Playtika.Http;
using Playtika.Http.Request;
using Playtika.Http.Response;
using Playtika.Serialization;
using Playtika.Serialization.NewtonsoftJson;

namespace Slots.Common.Network.PlaytikaHttp
{
    public class HttpServiceLoggingDecorator : IHttpService
    {
        /// <summary>
        /// Shared by all instances and used only to re-render string response bodies.
        /// </summary>
        private static readonly JsonDtoFormatter _formatter = new JsonDtoFormatter();
        /// <summary>
        /// Stored in lower case and compared after ToLowerInvariant, so header names match in any
        /// case; "Authorization" and "SessionToken" are both masked.
        /// </summary>
        private static readonly string[] _sensitiveHeaders = { "sessiontoken", "session_token", "authorization" };

        private readonly IHttpService     _httpService;
        private readonly ILogger          _logger;
        /// <summary>
        /// Changed only through Interlocked, so concurrent requests on one instance get distinct
        /// ids.
        /// </summary>
        private          int              _requestCounter;

        public HttpServiceLoggingDecorator(IHttpService httpService, ILogger logger)
        {
            _httpService    = httpService;
            _logger         = logger;
        }

        public Task<HttpResponseWithStringContent> GetStringResponseAsync(HttpRequest request, CancellationToken token)
        {
            return DecorateStringResponse(request, () => _httpService.GetStringResponseAsync(request, token));
        }

        public Task<HttpContentResponse> SendRequestAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            return DecorateHttpContentResponse(request, () => _httpService.SendRequestAsync(request, cancellationToken));
        }

        public void Dispose()
        {
            _httpService.Dispose();
        }

        private async Task<HttpResponseWithStringContent> DecorateStringResponse(HttpRequest request, Func<Task<HttpResponseWithStringContent>> action)
        {
            // Interlocked.Increment returns the new value, so subtracting one makes ids
            // zero-based: the first request gets 0, the second 1. After int.MaxValue increments
            // the counter wraps to negative values.
            int requestId = Interlocked.Increment(ref _requestCounter) - 1;
            // Awaited without ConfigureAwait(false), so the response is logged back on the
            // captured context.
            var response = await DecorateRequest(requestId, request, action);
            // Reached only on success. A failure has already been logged inside DecorateRequest
            // and propagates past this line.
            _logger.Log(LogLevel.Info, FormatStringResponse(requestId, response));
            return response;
        }

        private async Task<HttpContentResponse> DecorateHttpContentResponse(HttpRequest request, Func<Task<HttpContentResponse>> action)
        {
            int requestId = Interlocked.Increment(ref _requestCounter) - 1;
            var response = await DecorateRequest(requestId, request, action);
            _logger.Log(LogLevel.Info, FormatHttpContentResponse(requestId, response));
            return response;
        }

        private async Task<T> DecorateRequest<T>(int requestId, HttpRequest request, Func<Task<T>> action) where T : HttpResponse
        {
            _logger.Log(LogLevel.Info, FormatRequest(requestId, request));

            T response;
            try
            {
                response = await action.Invoke();
            }
            catch (Exception e)
            {
                _logger.Log(LogLevel.Error, FormatException(requestId, e));
                throw;
            }

            return response;
        }

        private static string FormatRequest(int requestId, HttpRequest request)
        {
            string requestString = $"[{requestId}] -> method: {request.HttpMethod} url: {request.Url}";

            // Null content, a null byte array, and an empty array all skip the body, because
            // comparing a null length with > 0 is false.
            if (request.Content?.Content?.Length > 0)
            {
                // Always decoded as UTF-8, whatever charset the request content declares.
                requestString += Environment.NewLine + "body:" + Environment.NewLine + Encoding.UTF8.GetString(request.Content.Content);
            }

            if (request.Headers.Count > 0)
            {
                requestString += $"{Environment.NewLine}headers:";

                foreach (KeyValuePair<string, ICollection<string>> header in request.Headers)
                {
                    // A sensitive header's values are all replaced by one "***". Other headers
                    // join multiple values with ", ", e.g. "Accept: a, b".
                    string headerValue = IsSensitiveHeader(header.Key) ? "***" : string.Join(", ", header.Value);
                    requestString += $"{Environment.NewLine}{header.Key}: {headerValue}";
                }
            }
            
            return requestString;
        }

        private static bool IsSensitiveHeader(string headerName)
        {
            // A null header name is never treated as sensitive.
            return headerName != null && Array.IndexOf(_sensitiveHeaders, headerName.ToLowerInvariant()) >= 0;
        }

        private static string FormatStringResponse(int requestId, HttpResponseWithStringContent response)
        {
            // Starts from the raw text, so that text is logged unchanged if parsing throws.
            string content = response.Content;
            try
            {
                // If parsing succeeds but yields null, content becomes null rather than falling
                // back to the raw text.
                content = _formatter.Deserialize<object>(response.Content)?.ToString();
            }
            catch
            {
                // ignored
            }

            return $"[{requestId}] <- status code: {response.StatusCode}, content: {content}";
        }

        private static string FormatException(int requestId, Exception e)
        {
            return $"[{requestId}] <- Http error. {e.GetType().Name}: {e.Message}";
        }

        private static string FormatHttpContentResponse(int requestId, HttpResponse response)
        {
            return $"[{requestId}] <- status code: {response.StatusCode}";
        }
    }
}
