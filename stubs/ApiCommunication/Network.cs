// Stand-in for the maker's ApiCommunication library: RPC addresses, uniform responses and the
// request conveyor interfaces that the game's APIs call.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Exceptions;

namespace ApiCommunication.Network
{
    // The placement (QueryString, PostBody, Body, Data, Url) and HTTP method (Get, Post, Put, Delete) are
    // the caller's own enums/values (Core.Http); they are read here by name so this library needs none of them.
    public class RpcAddress
    {
        public RpcAddress(IServerCommunicator serverCommunicator, string rpcMethod, Enum placement = null, object httpMethod = null,
            IDictionary<string, string> headers = null)
        {
            ServerCommunicator = serverCommunicator;
            RpcMethod = rpcMethod;
            Placement = placement;
            Method = httpMethod;
            Headers = headers ?? new Dictionary<string, string>();
        }

        public IServerCommunicator ServerCommunicator { get; }
        public string RpcMethod { get; }
        public Enum Placement { get; }
        public object Method { get; }
        public IDictionary<string, string> Headers { get; }

        // Whether the request data goes in the URL's query (else in the body).
        public bool DataInQuery
        {
            get
            {
                var placement = (Placement?.ToString() ?? "Body").ToUpperInvariant();
                return MethodName == "GET" || placement.Contains("QUERY") || placement == "URI" || placement == "URL";
            }
        }

        public string MethodName
        {
            get
            {
                var name = (Method?.ToString() ?? "Post").ToUpperInvariant();
                return name.StartsWith("EHTTP") ? name.Substring(5) : name;
            }
        }
        public bool NoCache { get; private set; }
        public bool ExpectNonSuccessStatusCode { get; private set; }
        public bool ExpectNullData { get; private set; }
        public TimeSpan? Timeout { get; private set; }

        public RpcAddress WithNoCache() => With(a => a.NoCache = true);
        public RpcAddress WithExpectNonSuccessStatusCode() => With(a => a.ExpectNonSuccessStatusCode = true);
        public RpcAddress WithExpectNullData() => With(a => a.ExpectNullData = true);
        public RpcAddress WithTimeout(TimeSpan timeout) => With(a => a.Timeout = timeout);
        public RpcAddress WithTimeout(int timeoutMs) => WithTimeout(TimeSpan.FromMilliseconds(timeoutMs));

        protected virtual RpcAddress Copy() => (RpcAddress)MemberwiseClone();

        private RpcAddress With(Action<RpcAddress> change)
        {
            var copy = Copy();
            change(copy);
            return copy;
        }

        public override string ToString() => $"{RpcMethod} @ {ServerCommunicator}";
    }

    public class ProtobufRpcAddress : RpcAddress
    {
        public ProtobufRpcAddress(IServerCommunicator serverCommunicator, string rpcMethod, Enum placement, object httpMethod)
            : base(serverCommunicator, rpcMethod, placement, httpMethod)
        {
        }
    }

    public class UniformResponse<T>
    {
        public UniformResponse(T data)
        {
            Data = data;
        }

        public UniformResponse(T data, long errorCode, string errorDescription = null)
        {
            Data = data;
            ErrorCode = errorCode;
            ErrorDescription = errorDescription;
        }

        public UniformResponse(long errorCode, string errorDescription = null)
        {
            ErrorCode = errorCode;
            ErrorDescription = errorDescription;
        }

        public T Data { get; }
        public long ErrorCode { get; }
        public string ErrorDescription { get; }
        public bool IsSuccessful => ErrorCode == 0;
    }

    public class ApiHttpRequest
    {
        public ApiHttpRequest(string method, string uri, string content)
        {
            Method = method;
            Uri = uri;
            Content = content;
        }

        public string Method { get; }
        public string Uri { get; }
        public string Content { get; }
    }

    // What the server answered to one request.
    public class ApiHttpResponse
    {
        public ApiHttpResponse(ApiHttpRequest request, HttpStatusCode? statusCode, string content, long responseTime, Exception error = null)
        {
            Request = request;
            StatusCode = statusCode;
            Content = content;
            ResponseTime = responseTime;
            Error = error;
        }

        public ApiHttpRequest Request { get; }
        public HttpStatusCode? StatusCode { get; }
        public string Content { get; }
        public long ResponseTime { get; }
        public Exception Error { get; }
        public bool IsSuccessStatusCode => StatusCode.HasValue && (int)StatusCode.Value >= 200 && (int)StatusCode.Value < 300;

        public string GetResult() => Content;

        public override string ToString() => $"{Request.Method} {Request.Uri} -> {(int?)StatusCode} {Content}";
    }

    public class ApiResponse<T>
    {
        private readonly UniformResponse<T> _result;
        private readonly Exception _error;

        public ApiResponse(RpcAddress rpcAddress, ApiHttpResponse httpResponse, UniformResponse<T> result, Exception error = null)
        {
            RpcAddress = rpcAddress;
            HttpResponse = httpResponse;
            _result = result;
            _error = error;
        }

        public RpcAddress RpcAddress { get; }
        public ApiHttpResponse HttpResponse { get; }

        public UniformResponse<T> GetResultSafe() => _result;

        public UniformResponse<T> GetResult()
        {
            if (_error != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(_error).Throw();
            }

            return _result;
        }

        public void EnsureSuccess()
        {
            var result = GetResult();
            if (result != null && !result.IsSuccessful)
            {
                throw new ApiResponseException($"Error {result.ErrorCode} @ {RpcAddress}: {result.ErrorDescription}", result.ErrorCode) { Response = HttpResponse?.Content };
            }
        }
    }

    public interface IApiUriResolver
    {
        string Resolve(RpcAddress rpcAddress);
    }

    // The game's DTO formatter (JSON), which the request manager reads answers with when one is given.
    public interface IDtoFormatter
    {
        object Deserialize(Type type, string data);
        T Deserialize<T>(string data);
        byte[] Serialize(object dto);
    }

    public static class Communication
    {
        public const string FormContentType = "application/x-www-form-urlencoded";
        public const string JsonContentType = "application/json";
    }
}

namespace ApiCommunication.API.Infra.Communicators
{
    using ApiCommunication.Network;

    // Reads a server's answer (its envelope) into a uniform response.
    public interface IServerCommunicator
    {
        string Name { get; }
        bool SupportsErrorResponse { get; }
        UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate);
        UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate, HttpStatusCode? httpStatusCode = null);
    }
}

namespace ApiCommunication.Exceptions
{
    public class ApiResponseException : Exception
    {
        public ApiResponseException(string message, long errorCode, Exception innerException = null) : base(message, innerException)
        {
            ErrorCode = errorCode;
        }

        public long ErrorCode { get; }

        /// <summary>The server's answer, as text (when there was one).</summary>
        public string Response { get; set; }
    }

    // The server could not be reached, or answered with a failed HTTP status and no readable body.
    public class BadResponseException : ApiResponseException
    {
        public BadResponseException(string content, Exception innerException = null) : base(content, 0, innerException)
        {
        }
    }

    public class InvalidResponseException : Exception
    {
        public InvalidResponseException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
