// Stand-in for the maker's Nucleus messaging client: a STOMP client over a WebSocket (or HTTP long
// polling) transport, which authorizes at the node, subscribes to the user's destination, hands each
// MESSAGE on and acknowledges it, and reconnects through the caller's strategy when the link drops.
using System;
using System.Threading;
using System.Threading.Tasks;
using Nucleus.Authorization;
using Nucleus.Delivery;
using Nucleus.Dto;
using Nucleus.Endpoint;
using Nucleus.Logging;
using Nucleus.Protocols;
using Nucleus.Transports;

namespace Nucleus
{
    public class CommunicationException : Exception
    {
        public CommunicationException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }

    public class Message<T>
    {
        public Message(string id, T payload)
        {
            Id = id;
            Payload = payload;
        }

        public string Id { get; }
        public T Payload { get; }
    }

    // Nucleus' log lines go to XLog.
    public class Logger
    {
        private readonly XLog.Logger _logger;

        internal Logger(string name)
        {
            _logger = XLog.LogManager.Default.GetLogger(name);
        }

        public void Debug(LogContext context, string message) => _logger.Debug($"[{context}] {message}");
        public void Info(LogContext context, string message) => _logger.Info($"[{context}] {message}");
        public void Warn(LogContext context, string message, Exception ex = null) => _logger.Warn($"[{context}] {message}", ex);
        public void Error(LogContext context, string message, Exception ex = null) => _logger.Error($"[{context}] {message}", ex);
    }

    public static class LogManager
    {
        public static Logger GetLogger(string name) => new Logger(name);
    }

    public class NucleusClientSettings
    {
        public NucleusClientSettings(
            TransportType preferredTransportType = TransportType.WebSocket,
            TransportType fallbackTransportType = TransportType.LongPolling,
            int fallbackAfterFailedAttempts = 3,
            TransferMode preferredTransferMode = TransferMode.Lowest,
            CompressionSettings compressionSettings = null,
            int[] noInternetCheckDelaysMs = null,
            bool reconnectRetryOnlyWhenNoInternet = false,
            DeliveryStrategyType deliveryStrategyType = DeliveryStrategyType.Malcolm,
            bool transparentPauseResumeHandling = false,
            int transparentPauseResumeTimeout = 30000,
            int sendHeartbeatIntervalMs = 10000,
            int receiveHeartbeatIntervalMs = 10000,
            int heartbeatCheckMs = 100,
            float heartbeatTolerance = 0.75f,
            int heartbeatLossToleranceCount = 0,
            ClientInfo clientInfo = null)
        {
            PreferredTransportType = preferredTransportType;
            FallbackTransportType = fallbackTransportType;
            FallbackAfterFailedAttempts = fallbackAfterFailedAttempts;
            PreferredTransferMode = preferredTransferMode;
            CompressionSettings = compressionSettings;
            ReconnectRetryOnlyWhenNoInternet = reconnectRetryOnlyWhenNoInternet;
            DeliveryStrategyType = deliveryStrategyType;
            TransparentPauseResumeHandling = transparentPauseResumeHandling;
            SendHeartbeatIntervalMs = sendHeartbeatIntervalMs;
            ReceiveHeartbeatIntervalMs = receiveHeartbeatIntervalMs;
            HeartbeatTolerance = heartbeatTolerance;
            ClientInfo = clientInfo;
        }

        public TransportType PreferredTransportType { get; }
        public TransportType FallbackTransportType { get; }
        public int FallbackAfterFailedAttempts { get; }
        public TransferMode PreferredTransferMode { get; }
        public CompressionSettings CompressionSettings { get; }
        public bool ReconnectRetryOnlyWhenNoInternet { get; }
        public DeliveryStrategyType DeliveryStrategyType { get; }
        public bool TransparentPauseResumeHandling { get; }
        public int SendHeartbeatIntervalMs { get; }
        public int ReceiveHeartbeatIntervalMs { get; }
        public float HeartbeatTolerance { get; }
        public ClientInfo ClientInfo { get; }
    }

    public interface IConnectionObserver
    {
        void Opened(TransportType transportType);
        void Closed(Exception error);
    }

    public class NullConnectionObserver : IConnectionObserver
    {
        public void Opened(TransportType transportType) { }
        public void Closed(Exception error) { }
    }

    public interface IConnection<TMessage> : IDisposable
    {
        Task OpenAsync(IConnectionEndpoint endpoint, string authToken, TransportType transportType, CancellationToken cancellationToken);
        Task<TMessage> ReceiveAsync(CancellationToken cancellationToken);
        Task AcknowledgeAsync(string messageId, CancellationToken cancellationToken);
        Task CloseAsync();
    }

    // A transport with the STOMP protocol on it.
    public class Connection<TMessage> : IConnection<Message<string>>
    {
        private readonly ITransportFactory _transportFactory;
        private readonly IProtocolFactory _protocolFactory;
        private readonly LogContext _logContext;
        private ITransport _transport;
        private IProtocol _protocol;

        public Connection(ITransportFactory transportFactory, IProtocolFactory protocolFactory, LogContext logContext)
        {
            _transportFactory = transportFactory;
            _protocolFactory = protocolFactory;
            _logContext = logContext;
        }

        public async Task OpenAsync(IConnectionEndpoint endpoint, string authToken, TransportType transportType, CancellationToken cancellationToken)
        {
            _transport = _transportFactory.CreateTransport(transportType);
            _protocol = _protocolFactory.Create();
            await _transport.ConnectAsync(new Uri(endpoint.Address), cancellationToken).ConfigureAwait(false);
            await _transport.SendAsync(_protocol.Connect(endpoint, authToken), cancellationToken).ConfigureAwait(false);
            var answer = await _transport.ReceiveAsync(cancellationToken).ConfigureAwait(false);
            _protocol.EnsureConnected(answer);
            await _transport.SendAsync(_protocol.Subscribe(endpoint.Destination), cancellationToken).ConfigureAwait(false);
        }

        // The next message, or null when the other side closed the connection.
        public async Task<Message<string>> ReceiveAsync(CancellationToken cancellationToken)
        {
            while (true)
            {
                var frame = await _transport.ReceiveAsync(cancellationToken).ConfigureAwait(false);
                if (frame == null)
                {
                    return null;
                }

                var message = _protocol.ReadMessage(frame);
                if (message != null)
                {
                    return message;
                }
            }
        }

        public Task AcknowledgeAsync(string messageId, CancellationToken cancellationToken) =>
            _transport.SendAsync(_protocol.Ack(messageId), cancellationToken);

        public async Task CloseAsync()
        {
            if (_transport == null) return;
            try
            {
                await _transport.SendAsync(_protocol.Disconnect(), CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The link is already down: nothing to say goodbye on.
            }

            await _transport.CloseAsync().ConfigureAwait(false);
        }

        public void Dispose() => _transport?.Dispose();
    }

    public class NucleusClient : IDisposable
    {
        private static readonly Logger Log = LogManager.GetLogger("NucleusClient");

        private readonly Func<IConnection<Message<string>>> _connectionFactory;
        private readonly NucleusClientSettings _settings;
        private readonly IAuthorizationService _authorizationService;
        private readonly IConnectionObserver _connectionObserver;
        private readonly IDeliveryObserver _deliveryObserver;
        private readonly LogContext _logContext;
        private readonly CancellationTokenSource _disposeCts = new CancellationTokenSource();
        private IConnection<Message<string>> _connection;
        private IConnectionEndpoint _endpoint;
        private CancellationTokenSource _receiveCts;
        private int _failedAttempts;
        private bool _networkAvailable = true;
        private volatile bool _closing;

        public NucleusClient(Func<IConnection<Message<string>>> connectionFactory, NucleusClientSettings settings, IAuthorizationService authorizationService,
            IConnectionObserver connectionObserver, IDeliveryObserver deliveryObserver, LogContext logContext)
        {
            _connectionFactory = connectionFactory;
            _settings = settings;
            _authorizationService = authorizationService;
            _connectionObserver = connectionObserver;
            _deliveryObserver = deliveryObserver;
            _logContext = logContext;
        }

        // How a dropped connection is re-established: called with the reconnect routine.
        public Func<Func<CancellationToken, Task<bool>>, CancellationToken, Task<bool>> ReconnectStrategy { get; set; } = (routine, token) => routine(token);

        public bool IsConnected { get; private set; }
        public string ProxyHost { get; private set; }
        public int ProxyPort { get; private set; }

        public event Action<string> Connected = d => { };
        public event Action ConnectionInterrupted = () => { };
        public event Action Reconnecting = () => { };
        public event Action Reconnected = () => { };
        public event Action<Exception> ReconnectFailed = e => { };
        public event Action<Exception> ErrorOccurred = e => { };
        public event Action GracefullyDisconnected = () => { };
        public event Action HeartbeatLost = () => { };
        public event Action HeartbeatRestored = () => { };
        public event Action Disconnected = () => { };
        public event Action<string> Delivered = id => { };
        public event Func<Message<string>, Task> Received = m => Task.CompletedTask;

        public void SetNetworkAvailable(bool isNetworkAvailable) => _networkAvailable = isNetworkAvailable;

        public void SetProxy(string host, int port)
        {
            ProxyHost = host;
            ProxyPort = port;
        }

        public async Task Connect(IConnectionEndpoint endpoint, CancellationToken cancellationToken)
        {
            _endpoint = endpoint;
            await OpenAsync(cancellationToken).ConfigureAwait(false);
            Connected(endpoint.Destination);
        }

        private async Task<bool> OpenAsync(CancellationToken cancellationToken)
        {
            _closing = false;
            var authToken = await _authorizationService.AuthorizeAsync(_endpoint, cancellationToken).ConfigureAwait(false);
            var transportType = _failedAttempts >= _settings.FallbackAfterFailedAttempts ? _settings.FallbackTransportType : _settings.PreferredTransportType;
            var connection = _connectionFactory();
            try
            {
                await connection.OpenAsync(_endpoint, authToken, transportType, cancellationToken).ConfigureAwait(false);
            }
            catch
            {
                _failedAttempts++;
                connection.Dispose();
                throw;
            }

            _failedAttempts = 0;
            _connection = connection;
            IsConnected = true;
            _connectionObserver.Opened(transportType);
            _receiveCts = CancellationTokenSource.CreateLinkedTokenSource(_disposeCts.Token);
            _ = ReceiveLoop(connection, _receiveCts.Token);
            return true;
        }

        private async Task ReceiveLoop(IConnection<Message<string>> connection, CancellationToken cancellationToken)
        {
            Exception error = null;
            try
            {
                while (!cancellationToken.IsCancellationRequested)
                {
                    var message = await connection.ReceiveAsync(cancellationToken).ConfigureAwait(false);
                    if (message == null)
                    {
                        break;
                    }

                    await Received(message).ConfigureAwait(false);
                    await connection.AcknowledgeAsync(message.Id, cancellationToken).ConfigureAwait(false);
                    _deliveryObserver.Delivered(message.Id);
                    Delivered(message.Id);
                }
            }
            catch (OperationCanceledException)
            {
                return;
            }
            catch (Exception e)
            {
                error = e;
            }

            if (cancellationToken.IsCancellationRequested || _closing)
            {
                return;
            }

            IsConnected = false;
            _connectionObserver.Closed(error);
            if (error == null)
            {
                GracefullyDisconnected();
                return;
            }

            Log.Warn(_logContext, "Connection interrupted", error);
            ConnectionInterrupted();
            await ReconnectAsync().ConfigureAwait(false);
        }

        private async Task ReconnectAsync()
        {
            Reconnecting();
            try
            {
                await ReconnectStrategy(OpenAsync, _disposeCts.Token).ConfigureAwait(false);
                Reconnected();
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                ReconnectFailed(e);
            }
        }

        public async Task Pause()
        {
            await CloseConnection().ConfigureAwait(false);
        }

        public async Task Resume()
        {
            if (_endpoint == null || IsConnected) return;
            _closing = false;
            await ReconnectAsync().ConfigureAwait(false);
        }

        public async Task Disconnect()
        {
            await CloseConnection().ConfigureAwait(false);
            Disconnected();
        }

        private async Task CloseConnection()
        {
            _closing = true;
            IsConnected = false;
            var connection = _connection;
            _connection = null;
            if (connection != null)
            {
                await connection.CloseAsync().ConfigureAwait(false);
                _receiveCts?.Cancel();
                connection.Dispose();
            }
        }

        public void Dispose()
        {
            _disposeCts.Cancel();
            _connection?.Dispose();
        }
    }
}

namespace Nucleus.Logging
{
    public class LogContext
    {
        public LogContext(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => Name;
    }
}

namespace Nucleus.Dto
{
    public enum TransferMode { Lowest, Text, Binary }

    public class CompressionSettings
    {
        public bool Enabled { get; set; }
        public int MinSizeBytes { get; set; } = 1024;
    }

    public class ClientInfo
    {
        public string Platform { get; set; }
        public string Version { get; set; }
    }
}

namespace Nucleus.Delivery
{
    public enum DeliveryStrategyType { Malcolm, AtMostOnce, AtLeastOnce }

    public interface IDeliveryObserver
    {
        void Delivered(string messageId);
    }

    public class NullDeliveryObserver : IDeliveryObserver
    {
        public void Delivered(string messageId) { }
    }
}

namespace Nucleus.Endpoint
{
    public interface IConnectionEndpoint
    {
        string Address { get; }
        string Token { get; }
        string Destination { get; }
        string AuthPath { get; }
        ClientInfo ClientInfo { get; }
    }

    public class DefaultConnectionEndpoint : IConnectionEndpoint
    {
        public DefaultConnectionEndpoint(string address, string token, string authAddress, string destination, string authPath)
        {
            Address = address;
            Token = token;
            AuthAddress = authAddress;
            Destination = destination;
            AuthPath = authPath;
        }

        public string Address { get; }
        public string Token { get; }
        public string AuthAddress { get; }
        public string Destination { get; }
        public string AuthPath { get; }
        public ClientInfo ClientInfo { get; private set; }

        public DefaultConnectionEndpoint WithClientInfo(ClientInfo clientInfo)
        {
            ClientInfo = clientInfo;
            return this;
        }
    }
}
