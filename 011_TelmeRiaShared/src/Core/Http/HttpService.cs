/*
 * Sends one plain HTTP request per call. HttpService takes a fresh client from the factory,
 * HttpRequest turns the request's data into a query string or a body (gzip-compressed when asked),
 * and the status and body text come back as an HttpResponse. Connection failures and timeouts come
 * back as a response with no status, with the exception kept in Error, while a cancellation asked
 * for by the caller is thrown on. Callers then use GetResult or EnsureSuccess, which throw for
 * both a missing response and a non-success status.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication.Network;

namespace Core.Http
{
    /// <summary>
    /// Sends plain HTTP requests (outside the game's RPC conveyor): the crash senders, the remote assets map.
    /// </summary>
    public interface IHttpService
    {
        /// <summary>
        /// Sends the request and reads the answer as a string; <paramref name="configureClient"/>, when given, sets
        /// the client's headers and timeout for this request. A failed connection gives a response with no status.
        /// </summary>
        Task<HttpResponse<string>> GetStringResponse(HttpRequest request, CancellationToken cancellationToken, Action<HttpClient> configureClient);
    }

    public class HttpService : IHttpService
    {
        private readonly HttpClientFactory _httpClientFactory;

        /// <summary>
        /// Uses a factory with no settings provider, so every client gets the default settings.
        /// </summary>
        public HttpService() : this(new HttpClientFactory())
        {
        }

        public HttpService(HttpClientFactory httpClientFactory)
        {
            _httpClientFactory = httpClientFactory;
        }

        public async Task<HttpResponse<string>> GetStringResponse(HttpRequest request, CancellationToken cancellationToken, Action<HttpClient> configureClient)
        {
            try
            {
                // A new client and message are made for each request, and both, along with the
                // answer, are disposed before returning, so configureClient changes reach only
                // this request.
                using (var client = _httpClientFactory.Create())
                using (var message = request.CreateMessage())
                {
                    // Runs after the factory has set up the client and before sending, so the
                    // headers or timeout it sets replace the factory's.
                    configureClient?.Invoke(client);
                    using (var answer = await client.SendAsync(message, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read whatever the status, so an error answer's text reaches
                        // the response and appears in EnsureSuccess's message.
                        var content = await answer.Content.ReadAsStringAsync().ConfigureAwait(false);
                        return new HttpResponse<string>(request, answer.StatusCode, content);
                    }
                }
            }
            catch (Exception e) when (e is HttpRequestException || (e is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // HttpClient raises TaskCanceledException when its Timeout runs out. Only when the
                // caller's token is not cancelled is this taken as a failed connection; a caller's
                // cancellation and any other exception are thrown on.
                return new HttpResponse<string>(request, null, default, e);
            }
        }
    }

    /// <summary>
    /// A plain HTTP request: its data goes in the query string or in the body (written by the serializer, or
    /// as form fields), the body gzip-compressed when asked.
    /// </summary>
    public class HttpRequest
    {
        public HttpRequest(
            HttpMethod method,
            string url,
            object data = null,
            RequestPlacement placement = RequestPlacement.QueryString,
            Func<object, string> serializer = null,
            string contentType = null,
            bool compression = false)
        {
            Method = method;
            Url = url;
            Data = data;
            Placement = placement;
            Serializer = serializer;
            // With no content type given, the body is labelled as form fields.
            ContentType = contentType ?? "application/x-www-form-urlencoded";
            Compression = compression;
        }

        public HttpMethod Method { get; }
        public string Url { get; }
        public object Data { get; }
        public RequestPlacement Placement { get; }
        public Func<object, string> Serializer { get; }
        public string ContentType { get; }
        public bool Compression { get; }

        /// <summary>
        /// Query, QueryString and Url all put the data in the URL; any other placement sends it as
        /// the body.
        /// </summary>
        private bool DataInQuery => Placement == RequestPlacement.QueryString || Placement == RequestPlacement.Query || Placement == RequestPlacement.Url;

        public HttpRequestMessage CreateMessage()
        {
            // The serializer turns Data into text when one is given, else ToString does; null Data
            // gives neither a query nor a body.
            var data = Data == null ? null : Serializer != null ? Serializer(Data) : Data.ToString();
            var url = Url;
            if (DataInQuery && !string.IsNullOrEmpty(data))
            {
                // The joiner is '&' when the URL already has a query: "api/x?a=1" with data "b=2"
                // gives "api/x?a=1&b=2". The data is appended unchanged, so it must already be
                // escaped.
                url += (url.Contains("?") ? "&" : "?") + data;
            }

            // Enum names are upper-cased into the method (Patch gives "PATCH"). Put shares its
            // value with eHttpPut, and ToString may return either name, so Put is mapped to "PUT"
            // directly.
            var message = new HttpRequestMessage(new System.Net.Http.HttpMethod(Method == HttpMethod.Put ? "PUT" : Method.ToString().ToUpperInvariant()), url);
            // In body mode an empty string still makes an empty body; only null data makes none.
            if (!DataInQuery && data != null)
            {
                var bytes = Encoding.UTF8.GetBytes(data);
                if (Compression)
                {
                    bytes = Gzip(bytes);
                }

                message.Content = new ByteArrayContent(bytes);
                // Added without validation so the charset suffix is joined to ContentType exactly
                // as given.
                message.Content.Headers.TryAddWithoutValidation("Content-Type", ContentType + "; charset=utf-8");
                if (Compression)
                {
                    // Content-Encoding tells the server the body bytes are gzip data.
                    message.Content.Headers.ContentEncoding.Add("gzip");
                }
            }

            return message;
        }

        private static byte[] Gzip(byte[] bytes)
        {
            using (var output = new MemoryStream())
            {
                // The GZipStream is disposed before ToArray because disposing writes its last
                // block and trailer; reading the buffer earlier would give cut-off data.
                using (var gzip = new GZipStream(output, CompressionLevel.Optimal))
                {
                    gzip.Write(bytes, 0, bytes.Length);
                }

                return output.ToArray();
            }
        }

        public override string ToString() => $"{Method} {Url}";
    }

    /// <summary>What the server answered to a plain HTTP request (no status when it could not be reached).</summary>
    public class HttpResponse<T>
    {
        private readonly T _result;

        public HttpResponse(HttpRequest request, HttpStatusCode? statusCode, T result, Exception error = null)
        {
            Request = request;
            StatusCode = statusCode;
            _result = result;
            Error = error;
        }

        public HttpRequest Request { get; }
        public HttpStatusCode? StatusCode { get; }
        public Exception Error { get; }
        /// <summary>
        /// Only 200 to 299 counts as success; a missing status (no connection) never does.
        /// </summary>
        public bool IsSuccessStatusCode => StatusCode.HasValue && (int)StatusCode.Value >= 200 && (int)StatusCode.Value <= 299;

        /// <summary>The answer; throws when the request failed or the status is not a success.</summary>
        public T GetResult()
        {
            EnsureSuccess();
            return _result;
        }

        public void EnsureSuccess()
        {
            if (Error != null)
            {
                // A failure with no response is checked first, and its exception is kept as the
                // inner one.
                throw new HttpRequestException($"No response to {Request}: {Error.Message}", Error);
            }

            if (!IsSuccessStatusCode)
            {
                // For a non-success status the message holds the request, the status number and
                // the answer's text, e.g. "Post api/x -> 500 " followed by the body.
                throw new HttpRequestException($"{Request} -> {(int?)StatusCode} {_result}");
            }
        }

        public override string ToString() => $"{Request} -> {(int?)StatusCode}";
    }
}
