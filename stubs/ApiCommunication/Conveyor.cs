// Stand-in for the maker's ApiCommunication library: the request manager that sends an RPC over
// HTTP (System.Net.Http) to the URI its resolver gives, and the conveyor that runs it through its steps.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Exceptions;
using ApiCommunication.Logger;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiCommunication.API.Infra
{
    public interface IHttpClientConfigurator
    {
        void Configure(HttpClient client, RpcAddress rpcAddress);
    }

    public class CacheControlHttpClientConfigurator : IHttpClientConfigurator
    {
        public virtual void Configure(HttpClient client, RpcAddress rpcAddress)
        {
            if (rpcAddress.NoCache)
            {
                client.DefaultRequestHeaders.CacheControl = new System.Net.Http.Headers.CacheControlHeaderValue { NoCache = true };
            }
        }
    }

    public class ApiRequestManager
    {
        private static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(30);
        private readonly IApiUriResolver _uriResolver;
        private readonly IApiLogger _logger;
        private readonly IHttpClientConfigurator _configurator;
        private readonly IDtoFormatter _formatter;

        public ApiRequestManager(IApiUriResolver uriResolver) : this(uriResolver, null, null, null)
        {
        }

        public ApiRequestManager(IApiUriResolver uriResolver, IApiLogger logger, IHttpClientConfigurator configurator, IDtoFormatter formatter = null)
        {
            _uriResolver = uriResolver;
            _logger = logger ?? new DefaultApiLogger();
            _configurator = configurator ?? new CacheControlHttpClientConfigurator();
            _formatter = formatter;
        }

        // The requests sent and not yet answered, from the moment each is sent (a test waits for them before it closes the app).
        public static int Open;

        // Sends the request and returns the raw HTTP answer (never throws for a failed status).
        public async Task<ApiHttpResponse> SendAsync(RpcAddress rpcAddress, object request, Func<object, string> createQuery, string mediaType)
        {
            System.Threading.Interlocked.Increment(ref Open);
            _logger.OnStart(rpcAddress, request);
            var uri = _uriResolver.Resolve(rpcAddress);
            var content = request == null ? string.Empty : createQuery != null ? createQuery(request) : Encode(request, mediaType);
            var inQuery = rpcAddress.DataInQuery;
            if (inQuery && !string.IsNullOrEmpty(content))
            {
                uri += (uri.Contains("?") ? "&" : "?") + content;
            }

            var httpRequest = new ApiHttpRequest(rpcAddress.MethodName, uri, inQuery ? null : content);
            var stopwatch = Stopwatch.StartNew();
            ApiHttpResponse response;
            try
            {
                using (var client = new HttpClient { Timeout = rpcAddress.Timeout ?? DefaultTimeout })
                {
                    _configurator.Configure(client, rpcAddress);
                    var message = new HttpRequestMessage(new HttpMethod(rpcAddress.MethodName), uri);
                    foreach (var header in rpcAddress.Headers)
                    {
                        message.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }

                    if (!inQuery)
                    {
                        message.Content = new StringContent(content ?? string.Empty, Encoding.UTF8, mediaType ?? Communication.FormContentType);
                    }

                    using (var answer = await client.SendAsync(message).ConfigureAwait(false))
                    {
                        var body = await answer.Content.ReadAsStringAsync().ConfigureAwait(false);
                        response = new ApiHttpResponse(httpRequest, answer.StatusCode, body, stopwatch.ElapsedMilliseconds);
                    }
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                response = new ApiHttpResponse(httpRequest, null, null, stopwatch.ElapsedMilliseconds, e);
            }
            finally
            {
                System.Threading.Interlocked.Decrement(ref Open);
            }

            _logger.OnExecuted(response);
            return response;
        }

        public async Task<ApiResponse<T>> ExecuteAsync<T>(RpcAddress rpcAddress, object request, Func<object, string> createQuery, string mediaType, RequestExecutionParams executionParams)
        {
            var response = await SendAsync(rpcAddress, request, createQuery, mediaType).ConfigureAwait(false);
            if (response.Error != null)
            {
                return new ApiResponse<T>(rpcAddress, response, null, new BadResponseException($"No response @ {rpcAddress}: {response.Error.Message}", response.Error));
            }

            try
            {
                var result = Process<T>(rpcAddress, response, executionParams);
                _logger.OnProcessed(rpcAddress, request, response, result);
                return new ApiResponse<T>(rpcAddress, response, result);
            }
            catch (InvalidResponseException e)
            {
                _logger.OnInvalidResponse(rpcAddress, request, response, e);
                return new ApiResponse<T>(rpcAddress, response, null, new BadResponseException(response.Content, e));
            }
        }

        private UniformResponse<T> Process<T>(RpcAddress rpcAddress, ApiHttpResponse response, RequestExecutionParams executionParams)
        {
            var content = response.Content;
            if (string.IsNullOrWhiteSpace(content))
            {
                if (response.IsSuccessStatusCode && rpcAddress.ExpectNullData)
                {
                    return new UniformResponse<T>(default(T));
                }

                if (!response.IsSuccessStatusCode)
                {
                    return new UniformResponse<T>((long)(response.StatusCode ?? 0), "HTTP " + (int?)response.StatusCode);
                }
            }

            object Read(Type type)
            {
                if (type == typeof(string) && (executionParams?.ResponseAsPlainString ?? false))
                {
                    return content;
                }

                try
                {
                    return string.IsNullOrWhiteSpace(content) ? null
                        : _formatter != null ? _formatter.Deserialize(type, content) : JsonConvert.DeserializeObject(content, type);
                }
                catch (Exception e) when (!(e is InvalidResponseException))
                {
                    throw new InvalidResponseException($"Response of {rpcAddress} couldn't be deserialized to {type.Name}", e);
                }
            }

            var communicator = rpcAddress.ServerCommunicator;
            if (!response.IsSuccessStatusCode)
            {
                if (!rpcAddress.ExpectNonSuccessStatusCode && !communicator.SupportsErrorResponse)
                {
                    throw new InvalidResponseException($"HTTP {(int?)response.StatusCode} @ {rpcAddress}");
                }

                return communicator.ProcessErrorResponse<T>(Read, response.StatusCode);
            }

            return communicator.ProcessResponse<T>(Read);
        }

        // The request as form fields (a=1&b=2) or JSON, as the media type says.
        public static string Encode(object request, string mediaType)
        {
            if (request is string text)
            {
                return text;
            }

            if (mediaType != null && mediaType.Contains("json"))
            {
                return JsonConvert.SerializeObject(request);
            }

            var token = JToken.FromObject(request);
            if (!(token is JObject obj))
            {
                return token.ToString(Formatting.None);
            }

            return string.Join("&", obj.Properties().Where(p => p.Value.Type != JTokenType.Null).Select(p =>
                Uri.EscapeDataString(p.Name) + "=" + Uri.EscapeDataString(
                    p.Value is JValue value ? Convert.ToString(value.Value, System.Globalization.CultureInfo.InvariantCulture) : p.Value.ToString(Formatting.None))));
        }
    }
}

namespace ApiCommunication.Network
{
    using ApiCommunication.API.Infra;

    public interface IProtobufApiRequestManager
    {
        Task<T> ExecuteRequest<T>(RpcAddress rpcAddress, object request, Func<object, string> createQuery = null, string mediaType = Communication.JsonContentType);
    }

    // Sends like ApiRequestManager, and reads the answer as a protobuf message (its bytes in base64 or raw).
    public class ProtobufApiRequestManager : IProtobufApiRequestManager
    {
        private readonly ApiRequestManager _requestManager;

        public ProtobufApiRequestManager(ApiRequestManager requestManager)
        {
            _requestManager = requestManager;
        }

        public async Task<T> ExecuteRequest<T>(RpcAddress rpcAddress, object request, Func<object, string> createQuery = null, string mediaType = Communication.JsonContentType)
        {
            var response = await _requestManager.SendAsync(rpcAddress, request, createQuery, mediaType).ConfigureAwait(false);
            if (response.Error != null || !response.IsSuccessStatusCode)
            {
                throw new BadResponseException($"HTTP {(int?)response.StatusCode} @ {rpcAddress}", response.Error);
            }

            byte[] bytes;
            try
            {
                bytes = Convert.FromBase64String(response.Content.Trim().Trim('"'));
            }
            catch (FormatException)
            {
                bytes = Encoding.UTF8.GetBytes(response.Content);
            }

            using (var stream = new System.IO.MemoryStream(bytes))
            {
                return ProtoBuf.Serializer.Deserialize<T>(stream);
            }
        }
    }
}

namespace ApiCommunication.API.Infra.Conveyor
{
    using ApiCommunication.API.Infra;

    public class RequestExecutionParams
    {
        public RequestExecutionParams(bool withSilentReconnect = false, bool ignoreSessionRestore = false, bool responseAsPlainString = false)
        {
            WithSilentReconnect = withSilentReconnect;
            IgnoreSessionRestore = ignoreSessionRestore;
            ResponseAsPlainString = responseAsPlainString;
        }

        public bool WithSilentReconnect { get; }
        public bool IgnoreSessionRestore { get; }
        public bool ResponseAsPlainString { get; }
    }

    // One step that a request goes through (retry, error handling, logging): it calls func for the response.
    public interface IRequestConveyorStep
    {
        Task<ApiResponse<T>> Process<T>(Func<Task<ApiResponse<T>>> func, RequestExecutionParams reqParams);
    }

    public interface IRequestConveyor
    {
        Task<T> MakeRequest<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams executionParams = null,
            Func<object, string> createQuery = null, string mediaType = Communication.FormContentType) where T : class;

        Task<UniformResponse<T>> MakeRequestSafe<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams executionParams = null,
            Func<object, string> createQuery = null, string mediaType = Communication.FormContentType, long[] allowedErrorCodes = null) where T : class;

        Task<UniformResponse<T>> MakeRequestSafe<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams executionParams,
            params long[] allowedErrorCodes) where T : class;

        // The whole answer; with ensureSuccess an error answer throws.
        Task<ApiResponse<T>> MakeRawRequest<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams executionParams,
            bool ensureSuccess = true);
    }

    public class RequestConveyor : IRequestConveyor
    {
        private readonly ApiRequestManager _requestManager;

        public RequestConveyor(ApiRequestManager requestManager)
        {
            _requestManager = requestManager;
        }

        public List<IRequestConveyorStep> Steps { get; set; } = new List<IRequestConveyorStep>();

        public async Task<T> MakeRequest<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams executionParams = null,
            Func<object, string> createQuery = null, string mediaType = Communication.FormContentType) where T : class
        {
            var response = await RunAsync<T>(rpcAddress, requestDtoFactory, executionParams, createQuery, mediaType).ConfigureAwait(false);
            response.EnsureSuccess();
            return response.GetResult().Data;
        }

        public async Task<UniformResponse<T>> MakeRequestSafe<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams executionParams = null,
            Func<object, string> createQuery = null, string mediaType = Communication.FormContentType, long[] allowedErrorCodes = null) where T : class
        {
            var response = await RunAsync<T>(rpcAddress, requestDtoFactory, executionParams, createQuery, mediaType).ConfigureAwait(false);
            var result = response.GetResult();
            if (!result.IsSuccessful && (allowedErrorCodes == null || !allowedErrorCodes.Contains(result.ErrorCode)))
            {
                response.EnsureSuccess();
            }

            return result;
        }

        public Task<UniformResponse<T>> MakeRequestSafe<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams executionParams,
            params long[] allowedErrorCodes) where T : class =>
            MakeRequestSafe<T>(rpcAddress, requestDtoFactory, executionParams, null, Communication.FormContentType, allowedErrorCodes);

        public async Task<ApiResponse<T>> MakeRawRequest<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams executionParams,
            bool ensureSuccess = true)
        {
            var response = await RunAsync<T>(rpcAddress, requestDtoFactory, executionParams, null, Communication.FormContentType).ConfigureAwait(false);
            if (ensureSuccess)
            {
                response.EnsureSuccess();
            }

            return response;
        }

        private Task<ApiResponse<T>> RunAsync<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams executionParams,
            Func<object, string> createQuery, string mediaType)
        {
            Func<Task<ApiResponse<T>>> call = () => _requestManager.ExecuteAsync<T>(rpcAddress, requestDtoFactory?.Invoke(), createQuery, mediaType, executionParams);
            for (var i = Steps.Count - 1; i >= 0; i--)
            {
                var step = Steps[i];
                var next = call;
                call = () => step.Process(next, executionParams);
            }

            return call();
        }
    }
}

namespace ApiCommunication.Logger
{
    using ApiCommunication.Exceptions;

    // Logs each API call. The hooks have default bodies so that loggers may pass on only some.
    public interface IApiLogger
    {
        void OnStart(RpcAddress rpcAddress, object request);
        void OnExecuted(object response) { }
        void OnProcessed<T>(RpcAddress rpcAddress, object request, object response, UniformResponse<T> apiResponse) { }
        void OnInvalidResponse(RpcAddress rpcAddress, object request, object response, InvalidResponseException ex) { }
    }

    public class DefaultApiLogger : IApiLogger
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("Api");

        public void OnStart(RpcAddress rpcAddress, object request) => Log.Trace($"-> {rpcAddress}");

        public void OnExecuted(object response) => Log.Trace($"<- {response}");

        public void OnProcessed<T>(RpcAddress rpcAddress, object request, object response, UniformResponse<T> apiResponse)
        {
            if (!apiResponse.IsSuccessful) Log.Warn($"{rpcAddress} answered error {apiResponse.ErrorCode}");
        }

        public void OnInvalidResponse(RpcAddress rpcAddress, object request, object response, InvalidResponseException ex) =>
            Log.Error($"Invalid response @ {rpcAddress}: {response}", ex);
    }
}
