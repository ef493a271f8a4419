// Stand-in for the maker's Playtika.Http library: an HTTP service (System.Net.Http) with its request,
// response and exception types, the decorators' hooks, and the request extensions that callers use.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Playtika.Http.Exceptions;
using Playtika.Http.Request;
using Playtika.Http.Response;

namespace Playtika.Http
{
    public interface IHttpService : IDisposable
    {
        Task<HttpResponseWithStringContent> GetStringResponseAsync(HttpRequest request, CancellationToken cancellationToken);
        Task<HttpContentResponse> SendRequestAsync(HttpRequest request, CancellationToken cancellationToken);
    }

    public static class HttpContentType
    {
        public const string X_WWW_FORM_URLENCODED = "application/x-www-form-urlencoded";
        public const string JSON = "application/json";
        public const string OCTET_STREAM = "application/octet-stream";
    }

    // Sends requests with System.Net.Http; a failed connection throws NoResponseException,
    // any HTTP status is returned as a response (decorators judge the status).
    public class HttpService : IHttpService
    {
        private readonly HttpClient _client;

        public HttpService() : this(new HttpClient())
        {
        }

        public HttpService(HttpClient client)
        {
            _client = client;
        }

        public async Task<HttpResponseWithStringContent> GetStringResponseAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            var (message, elapsed) = await SendAsync(request, cancellationToken).ConfigureAwait(false);
            using (message)
            {
                var content = await message.Content.ReadAsStringAsync().ConfigureAwait(false);
                return new HttpResponseWithStringContent(request, (int)message.StatusCode, Headers(message), elapsed, content);
            }
        }

        public async Task<HttpContentResponse> SendRequestAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            var (message, elapsed) = await SendAsync(request, cancellationToken).ConfigureAwait(false);
            using (message)
            {
                var bytes = await message.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                return new HttpContentResponse(request, (int)message.StatusCode, Headers(message), elapsed, bytes);
            }
        }

        private async Task<(HttpResponseMessage, long)> SendAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            var message = new HttpRequestMessage(new HttpMethod(request.Method), request.Url);
            if (request.Content != null)
            {
                var content = new ByteArrayContent(request.Content.Content ?? new byte[0]);
                content.Headers.TryAddWithoutValidation("Content-Type", request.Content.MediaType + "; charset=" + request.Content.Charset);
                message.Content = content;
            }

            foreach (var header in request.Headers)
            {
                if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                {
                    message.Content?.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }

            var stopwatch = Stopwatch.StartNew();
            try
            {
                using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
                {
                    if (request.Timeout.HasValue) timeout.CancelAfter(request.Timeout.Value);
                    var response = await _client.SendAsync(message, timeout.Token).ConfigureAwait(false);
                    return (response, stopwatch.ElapsedMilliseconds);
                }
            }
            catch (HttpRequestException e)
            {
                throw new NoResponseException(request, e);
            }
            catch (OperationCanceledException e)
            {
                throw new NoResponseException(request, e);
            }
        }

        private static IDictionary<string, ICollection<string>> Headers(HttpResponseMessage message)
        {
            return message.Headers.Concat(message.Content.Headers)
                .GroupBy(h => h.Key, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => (ICollection<string>)g.SelectMany(h => h.Value).ToList(), StringComparer.OrdinalIgnoreCase);
        }

        public void Dispose() => _client.Dispose();
    }
}

namespace Playtika.Http.Request
{
    public class RequestContent
    {
        public RequestContent(byte[] content, string mediaType, string charset = "utf-8")
        {
            Content = content;
            MediaType = mediaType;
            Charset = charset;
        }

        public RequestContent(string content, string mediaType) : this(Encoding.UTF8.GetBytes(content ?? string.Empty), mediaType)
        {
        }

        public byte[] Content { get; }
        public string MediaType { get; }
        public string Charset { get; }
    }

    public class HttpRequest
    {
        public HttpRequest(string method, string url, RequestContent content = null)
        {
            Method = method.ToUpperInvariant();
            Url = url;
            Content = content;
        }

        public HttpRequest(HttpMethod method, string url, RequestContent content = null) : this(method.Method, url, content)
        {
        }

        public string Method { get; }
        public string Url { get; set; }
        // the names that other versions of the library give the method and the URL
        public string HttpMethod => Method;
        public string Uri => Url;
        public RequestContent Content { get; set; }
        public TimeSpan? Timeout { get; set; }
        public IDictionary<string, ICollection<string>> Headers { get; } = new Dictionary<string, ICollection<string>>(StringComparer.OrdinalIgnoreCase);

        public HttpRequest AddHeader(string name, string value)
        {
            if (!Headers.TryGetValue(name, out var values))
            {
                Headers[name] = values = new List<string>();
            }

            values.Add(value);
            return this;
        }

        public override string ToString() => $"{Method} {Url}";
    }
}

namespace Playtika.Http.Extensions
{
    public static class HttpRequestExtensions
    {
        public static HttpRequest WithUserAgent(this HttpRequest request, string userAgent)
        {
            request.Headers.Remove("User-Agent");
            return string.IsNullOrEmpty(userAgent) ? request : request.AddHeader("User-Agent", userAgent);
        }

        public static HttpRequest WithHeader(this HttpRequest request, string name, string value)
        {
            request.Headers.Remove(name);
            return request.AddHeader(name, value);
        }

        public static HttpRequest WithTimeout(this HttpRequest request, TimeSpan timeout)
        {
            request.Timeout = timeout;
            return request;
        }
    }
}

namespace Playtika.Http.Response
{
    public abstract class HttpResponse
    {
        protected HttpResponse(HttpRequest request, int statusCode, IDictionary<string, ICollection<string>> headers, long responseTimeMs)
        {
            Request = request;
            StatusCode = statusCode;
            Headers = headers ?? new Dictionary<string, ICollection<string>>();
            ResponseTimeMs = responseTimeMs;
        }

        public HttpRequest Request { get; }
        public int StatusCode { get; }
        public IDictionary<string, ICollection<string>> Headers { get; }
        public long ResponseTimeMs { get; }
        public bool IsSuccessStatusCode => StatusCode >= 200 && StatusCode <= 299;
    }

    public class HttpResponseWithStringContent : HttpResponse
    {
        public HttpResponseWithStringContent(HttpRequest request, int statusCode, IDictionary<string, ICollection<string>> headers, long responseTimeMs, string content)
            : base(request, statusCode, headers, responseTimeMs)
        {
            Content = content;
        }

        public string Content { get; }

        public override string ToString() => $"{Request} -> {StatusCode} {Content}";
    }

    public class HttpContentResponse : HttpResponse
    {
        private readonly byte[] _content;

        public HttpContentResponse(HttpRequest request, int statusCode, IDictionary<string, ICollection<string>> headers, long responseTimeMs, byte[] content)
            : base(request, statusCode, headers, responseTimeMs)
        {
            _content = content ?? new byte[0];
        }

        public Task<byte[]> ReadContentAsByteArrayAsync() => Task.FromResult(_content);

        public Task<string> ReadContentAsStringAsync() => Task.FromResult(Encoding.UTF8.GetString(_content));

        public override string ToString() => $"{Request} -> {StatusCode} ({_content.Length} bytes)";
    }
}

namespace Playtika.Http.Exceptions
{
    // The server could not be reached (connection failed, timed out or was cancelled).
    public class NoResponseException : Exception
    {
        public NoResponseException(HttpRequest request, Exception innerException)
            : base($"No response to {request}: {innerException?.Message}", innerException)
        {
            Request = request;
        }

        public HttpRequest Request { get; }
    }
}

namespace Playtika.Http.Decorators
{
    public interface ITimeTrackingLogger
    {
        void TrackTimeForResponse(long responseTimeMs, HttpResponse response);
        void TrackTimeForException(long responseTimeMs, HttpRequest request, Exception e);
    }

    // Tells a time-tracking logger how long each request took.
    public class TimeTrackingHttpServiceDecorator : IHttpService
    {
        private readonly IHttpService _httpService;
        private readonly ITimeTrackingLogger _logger;

        public TimeTrackingHttpServiceDecorator(IHttpService httpService, ITimeTrackingLogger logger)
        {
            _httpService = httpService;
            _logger = logger;
        }

        public Task<HttpResponseWithStringContent> GetStringResponseAsync(HttpRequest request, CancellationToken cancellationToken) =>
            Track(request, () => _httpService.GetStringResponseAsync(request, cancellationToken));

        public Task<HttpContentResponse> SendRequestAsync(HttpRequest request, CancellationToken cancellationToken) =>
            Track(request, () => _httpService.SendRequestAsync(request, cancellationToken));

        private async Task<T> Track<T>(HttpRequest request, Func<Task<T>> action) where T : HttpResponse
        {
            var stopwatch = Stopwatch.StartNew();
            try
            {
                var response = await action().ConfigureAwait(false);
                _logger.TrackTimeForResponse(stopwatch.ElapsedMilliseconds, response);
                return response;
            }
            catch (Exception e)
            {
                _logger.TrackTimeForException(stopwatch.ElapsedMilliseconds, request, e);
                throw;
            }
        }

        public void Dispose() => _httpService.Dispose();
    }
}
