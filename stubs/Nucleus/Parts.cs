// Stand-in for the maker's Nucleus messaging client: authorization at the node, the DTO formatter
// interface, the STOMP protocol, and the WebSocket / long-polling transports.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Nucleus.Endpoint;
using Nucleus.Logging;
using Nucleus.Protocols;
using Nucleus.Serialization;
using Nucleus.Transports;
using Nucleus.WebSockets;

namespace Nucleus.Serialization
{
    public class DtoFormatterException : Exception
    {
        public DtoFormatterException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }

    public interface IDtoFormatter
    {
        string Serialize(object dto);
        object Deserialize(Type type, string data);
        T Deserialize<T>(string data);
    }
}

namespace Nucleus.Authorization
{
    public interface IAuthorizationService
    {
        // Trades the matching token for a connection token at the node.
        Task<string> AuthorizeAsync(IConnectionEndpoint endpoint, CancellationToken cancellationToken);
    }

    public class AuthorizationUnsuccessStatusCodeException : CommunicationException
    {
        public AuthorizationUnsuccessStatusCodeException(int statusCode) : base($"Authorization answered HTTP {statusCode}")
        {
            StatusCode = statusCode;
        }

        public int StatusCode { get; }
    }

    public class AuthorizationRetriesFailedException : CommunicationException
    {
        public AuthorizationRetriesFailedException(Exception innerException) : base("Authorization failed after retries", innerException)
        {
        }
    }

    // POSTs the endpoint's token to the node's auth path and reads {"token": ...} from the answer.
    public class AuthorizationService : IAuthorizationService
    {
        private readonly Func<HttpClient> _httpClientFactory;
        private readonly IDtoFormatter _dtoFormatter;
        private readonly LogContext _logContext;

        public AuthorizationService(Func<HttpClient> httpClientFactory, IDtoFormatter dtoFormatter, LogContext logContext)
        {
            _httpClientFactory = httpClientFactory;
            _dtoFormatter = dtoFormatter;
            _logContext = logContext;
        }

        public async Task<string> AuthorizeAsync(IConnectionEndpoint endpoint, CancellationToken cancellationToken)
        {
            var address = new UriBuilder(endpoint.Address);
            address.Scheme = address.Scheme == "wss" ? "https" : address.Scheme == "ws" ? "http" : address.Scheme;
            address.Port = address.Uri.IsDefaultPort ? -1 : address.Port;
            address.Path = address.Path.TrimEnd('/') + endpoint.AuthPath;
            var request = new HttpRequestMessage(HttpMethod.Post, address.Uri)
            {
                Content = new StringContent(_dtoFormatter.Serialize(new { token = endpoint.Token, clientInfo = endpoint.ClientInfo }), Encoding.UTF8, "application/json")
            };
            using (var client = _httpClientFactory())
            using (var response = await client.SendAsync(request, cancellationToken).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw new AuthorizationUnsuccessStatusCodeException((int)response.StatusCode);
                }

                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return _dtoFormatter.Deserialize<AuthorizationResponse>(content)?.token ?? endpoint.Token;
            }
        }

        private class AuthorizationResponse
        {
            public string token { get; set; }
        }
    }

    public class RetryAuthorizationServiceDecorator : IAuthorizationService
    {
        private static readonly Logger Log = LogManager.GetLogger("Authorization");
        private readonly IAuthorizationService _inner;
        private readonly LogContext _logContext;
        private readonly int _timeoutMs;
        private readonly int _retriesCount;

        public RetryAuthorizationServiceDecorator(IAuthorizationService inner, LogContext logContext, int timeoutMs, int retriesCount)
        {
            _inner = inner;
            _logContext = logContext;
            _timeoutMs = timeoutMs;
            _retriesCount = retriesCount;
        }

        public async Task<string> AuthorizeAsync(IConnectionEndpoint endpoint, CancellationToken cancellationToken)
        {
            Exception last = null;
            for (var attempt = 0; attempt <= _retriesCount; attempt++)
            {
                using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
                {
                    timeout.CancelAfter(_timeoutMs);
                    try
                    {
                        return await _inner.AuthorizeAsync(endpoint, timeout.Token).ConfigureAwait(false);
                    }
                    catch (AuthorizationUnsuccessStatusCodeException)
                    {
                        throw;
                    }
                    catch (Exception e) when (!cancellationToken.IsCancellationRequested)
                    {
                        last = e;
                        Log.Warn(_logContext, $"Authorization attempt {attempt + 1} failed", e);
                    }
                }
            }

            throw new AuthorizationRetriesFailedException(last);
        }
    }
}

namespace Nucleus.Protocols
{
    public interface IProtocol
    {
        string Connect(IConnectionEndpoint endpoint, string authToken);
        void EnsureConnected(string frame);
        string Subscribe(string destination);
        string Ack(string messageId);
        string Disconnect();
        Message<string> ReadMessage(string frame);
    }

    public interface IProtocolFactory
    {
        IProtocol Create();
    }
}

namespace Nucleus.Protocols.Stomp
{
    // The last messages seen, so that one delivered twice is handed on once.
    public class StompMessageHistory
    {
        private readonly int _capacity;
        private readonly Queue<string> _order = new Queue<string>();
        private readonly HashSet<string> _ids = new HashSet<string>();

        public StompMessageHistory(int capacity)
        {
            _capacity = capacity;
        }

        public bool Add(string messageId)
        {
            lock (_ids)
            {
                if (messageId == null || !_ids.Add(messageId)) return messageId == null;
                _order.Enqueue(messageId);
                if (_order.Count > _capacity) _ids.Remove(_order.Dequeue());
                return true;
            }
        }
    }

    public class StompProtocolFactory : IProtocolFactory
    {
        private readonly NucleusClientSettings _settings;
        private readonly StompMessageHistory _history;
        private readonly LogContext _logContext;

        public StompProtocolFactory(NucleusClientSettings settings, StompMessageHistory history, LogContext logContext)
        {
            _settings = settings;
            _history = history;
            _logContext = logContext;
        }

        public IProtocol Create() => new StompProtocol(_history);
    }

    // STOMP 1.2 frames: COMMAND, header lines, blank line, body, NUL.
    public class StompProtocol : IProtocol
    {
        private readonly StompMessageHistory _history;

        public StompProtocol(StompMessageHistory history)
        {
            _history = history;
        }

        public string Connect(IConnectionEndpoint endpoint, string authToken) =>
            Frame("CONNECT", new Dictionary<string, string>
            {
                ["accept-version"] = "1.2",
                ["host"] = new Uri(endpoint.Address).Host,
                ["heart-beat"] = "0,0",
                ["passcode"] = authToken
            });

        public void EnsureConnected(string frame)
        {
            var (command, headers, body) = Parse(frame);
            if (command != "CONNECTED")
            {
                throw new CommunicationException($"STOMP connect refused: {(headers.TryGetValue("message", out var m) ? m : command)} {body}");
            }
        }

        public string Subscribe(string destination) =>
            Frame("SUBSCRIBE", new Dictionary<string, string> { ["id"] = "sub-0", ["destination"] = destination, ["ack"] = "client-individual" });

        public string Ack(string messageId) => Frame("ACK", new Dictionary<string, string> { ["id"] = messageId });

        public string Disconnect() => Frame("DISCONNECT", new Dictionary<string, string>());

        public Message<string> ReadMessage(string frame)
        {
            var (command, headers, body) = Parse(frame);
            if (command == "ERROR")
            {
                throw new CommunicationException("STOMP error: " + (headers.TryGetValue("message", out var m) ? m : body));
            }

            if (command != "MESSAGE")
            {
                return null;
            }

            var id = headers.TryGetValue("ack", out var ack) ? ack : headers.TryGetValue("message-id", out var mid) ? mid : null;
            return _history.Add(id) ? new Message<string>(id, body) : null;
        }

        private static string Frame(string command, IDictionary<string, string> headers, string body = "")
        {
            var builder = new StringBuilder(command).Append('\n');
            foreach (var header in headers) builder.Append(header.Key).Append(':').Append(header.Value).Append('\n');
            return builder.Append('\n').Append(body).Append('\0').ToString();
        }

        private static (string, Dictionary<string, string>, string) Parse(string frame)
        {
            frame = frame.TrimStart('\r', '\n').TrimEnd('\0', '\r', '\n');
            var split = frame.IndexOf("\n\n", StringComparison.Ordinal);
            var head = (split < 0 ? frame : frame.Substring(0, split)).Split('\n');
            var headers = new Dictionary<string, string>();
            foreach (var line in head.Skip(1))
            {
                var colon = line.IndexOf(':');
                if (colon > 0 && !headers.ContainsKey(line.Substring(0, colon))) headers[line.Substring(0, colon)] = line.Substring(colon + 1).TrimEnd('\r');
            }

            return (head[0].Trim(), headers, split < 0 ? string.Empty : frame.Substring(split + 2));
        }
    }
}

namespace Nucleus.Transports
{
    public enum TransportType { WebSocket, LongPolling }

    public interface ITransport : IDisposable
    {
        Task ConnectAsync(Uri address, CancellationToken cancellationToken);
        Task SendAsync(string frame, CancellationToken cancellationToken);
        // The next frame, or null when the other side closed.
        Task<string> ReceiveAsync(CancellationToken cancellationToken);
        Task CloseAsync();
    }

    public interface ITransportFactory
    {
        ITransport CreateTransport(TransportType preferredTransportType);
    }

    // Shared state of one client's transports (the long-polling session id).
    public class NucleusContext
    {
        public string SessionId { get; set; } = Guid.NewGuid().ToString("N");
    }

    public class WebSocketTransport : ITransport
    {
        private readonly CustomClientWebSocket _socket;
        private readonly LogContext _logContext;
        private readonly TimeSpan _receiveCancellationDelay;

        public WebSocketTransport(CustomClientWebSocket socket, LogContext logContext, TimeSpan receiveCancellationDelay)
        {
            _socket = socket;
            _logContext = logContext;
            _receiveCancellationDelay = receiveCancellationDelay;
        }

        public Task ConnectAsync(Uri address, CancellationToken cancellationToken) => _socket.ConnectAsync(address, cancellationToken);

        public Task SendAsync(string frame, CancellationToken cancellationToken) => _socket.Client.SendAsync(frame, cancellationToken);

        public async Task<string> ReceiveAsync(CancellationToken cancellationToken)
        {
            var message = await _socket.Client.ReceiveAsync(cancellationToken).ConfigureAwait(false);
            return message == null ? null : message.IsTextMessage ? message.TextPayload : Encoding.UTF8.GetString(message.BinaryPayload);
        }

        public async Task CloseAsync()
        {
            using (var timeout = new CancellationTokenSource(_receiveCancellationDelay))
            {
                try { await _socket.Client.CloseAsync(timeout.Token).ConfigureAwait(false); }
                catch (Exception) { }
            }
        }

        public void Dispose() => _socket.Client.Dispose();
    }

    // Frames over HTTP: POST {address}/send, and GET {address}/poll which waits for the next frames.
    public class LongPollingTransport : ITransport
    {
        private readonly NucleusContext _context;
        private readonly LogContext _logContext;
        private readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
        private readonly Queue<string> _pending = new Queue<string>();
        private string _baseUrl;

        public LongPollingTransport(NucleusContext context, LogContext logContext)
        {
            _context = context;
            _logContext = logContext;
        }

        public Task ConnectAsync(Uri address, CancellationToken cancellationToken)
        {
            var builder = new UriBuilder(address);
            builder.Scheme = builder.Scheme == "wss" ? "https" : builder.Scheme == "ws" ? "http" : builder.Scheme;
            builder.Port = address.IsDefaultPort ? -1 : address.Port;
            _baseUrl = builder.Uri.ToString().TrimEnd('/');
            return Task.CompletedTask;
        }

        public async Task SendAsync(string frame, CancellationToken cancellationToken)
        {
            var content = new StringContent(frame, Encoding.UTF8, "text/plain");
            using (var response = await _client.PostAsync($"{_baseUrl}/send?session={_context.SessionId}", content, cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
            }
        }

        public async Task<string> ReceiveAsync(CancellationToken cancellationToken)
        {
            while (_pending.Count == 0)
            {
                using (var response = await _client.GetAsync($"{_baseUrl}/poll?session={_context.SessionId}", cancellationToken).ConfigureAwait(false))
                {
                    if (response.StatusCode == System.Net.HttpStatusCode.Gone) return null;
                    response.EnsureSuccessStatusCode();
                    var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    foreach (var frame in body.Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries)) _pending.Enqueue(frame);
                }
            }

            return _pending.Dequeue();
        }

        public Task CloseAsync() => Task.CompletedTask;

        public void Dispose() => _client.Dispose();
    }
}

namespace Nucleus.WebSockets
{
    public interface IHttpCommunicatorObserver
    {
        void RequestFailed(Uri uri, Exception e);
    }

    public class NullHttpCommunicatorObserver : IHttpCommunicatorObserver
    {
        public void RequestFailed(Uri uri, Exception e) { }
    }

    public interface IWebSocketConnectorObserver
    {
        void Connecting(Uri uri);
        void ConnectFailed(Uri uri, Exception e);
    }

    public class NullWebSocketConnectorObserver : IWebSocketConnectorObserver
    {
        public void Connecting(Uri uri) { }
        public void ConnectFailed(Uri uri, Exception e) { }
    }

    // The HTTP side of the connect (headers the upgrade request carries).
    public class HttpCommunicator
    {
        public HttpCommunicator(IHttpCommunicatorObserver observer, LogContext logContext)
        {
            Observer = observer;
            LogContext = logContext;
        }

        public IHttpCommunicatorObserver Observer { get; }
        public LogContext LogContext { get; }
        public IDictionary<string, string> Headers { get; } = new Dictionary<string, string>();
    }

    public interface IWebSocketConnector
    {
        Task<global::WebSockets.WebSocketClient> ConnectAsync(Uri uri, CancellationToken cancellationToken);
    }

    public class CustomClientWebSocket
    {
        private readonly IWebSocketConnector _connector;

        public CustomClientWebSocket(IWebSocketConnector connector)
        {
            _connector = connector;
        }

        public global::WebSockets.WebSocketClient Client { get; private set; }

        public async Task ConnectAsync(Uri uri, CancellationToken cancellationToken)
        {
            Client = await _connector.ConnectAsync(uri, cancellationToken).ConfigureAwait(false);
        }
    }
}

namespace Nucleus.WebSockets.Connectors.Standard
{
    public class DefaultWebSocketConnector : IWebSocketConnector
    {
        private readonly HttpCommunicator _httpCommunicator;
        private readonly IWebSocketConnectorObserver _observer;
        private readonly int _timeoutMs;

        public DefaultWebSocketConnector(HttpCommunicator httpCommunicator, IWebSocketConnectorObserver observer, int timeoutMs)
        {
            _httpCommunicator = httpCommunicator;
            _observer = observer;
            _timeoutMs = timeoutMs;
        }

        public async Task<global::WebSockets.WebSocketClient> ConnectAsync(Uri uri, CancellationToken cancellationToken)
        {
            _observer.Connecting(uri);
            var client = new global::WebSockets.WebSocketClient();
            using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                timeout.CancelAfter(_timeoutMs);
                try
                {
                    await client.ConnectAsync(uri, _httpCommunicator.Headers, timeout.Token).ConfigureAwait(false);
                    return client;
                }
                catch (Exception e)
                {
                    client.Dispose();
                    _observer.ConnectFailed(uri, e);
                    _httpCommunicator.Observer.RequestFailed(uri, e);
                    throw;
                }
            }
        }
    }
}

namespace Nucleus.Context
{
    // The context a caller gives to calls that go through Nucleus (its user and session).
    public class CallContext
    {
        public string UserId { get; set; }
        public string SessionId { get; set; }
    }
}
