/*
 * Adapts the shared connect and reconnect machinery of MessagingConnectStrategyBase to WebSocket
 * connections by turning each lifecycle hook into a log entry and, for several hooks, a matching
 * call on the messaging handler event stream. The base class drives the connection and calls the
 * protected overrides. This class adds one trigger of its own: a pong timeout from the connection
 * starts a reconnect on the utility task factory. The event stream is disposed together with the
 * strategy.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using XLog;
using Messaging;
using Slots.Common.Messaging.Analytics;


namespace Slots.Common.Messaging.WebSockets
{
    [UsedImplicitly]
    public class LantavexWebSocketsMessagingConnectStrategy : MessagingConnectStrategyBase<WebSocketConnectData, WebSocketDisconnectData>, ILantavexWebSocketsMessagingConnectStrategy
    {
        /// <summary>
        /// The logger is named after the service class, not this one, so strategy entries share the
        /// service's log category.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LantavexWebSocketsMessagingService));
        private readonly AmbientTaskFactory<Task<bool>> _ambientTaskFactory;
        private readonly IWebSocketConnection _connection;
        private readonly IMessagingHandlerEventStream _eventProvider;

        public LantavexWebSocketsMessagingConnectStrategy(
            AmbientTaskFactory<Task<bool>> ambientTaskFactory,
            IWebSocketConnection connection,
            IBackoffConfiguration backoffConfiguration,
            IErrorRecognizer errorRecognizer,
            IMessagingHandlerEventStream eventProvider)
            : base(ambientTaskFactory, connection, backoffConfiguration, errorRecognizer)
        {
            _ambientTaskFactory = ambientTaskFactory;
            _connection = connection;
            _eventProvider = eventProvider;

            // The subscription is made in the constructor, so pong timeouts are handled from the
            // moment the strategy exists, before any connect call.
            connection.PongTimedOut += OnPongTimedOut;
        }

        public override void Dispose()
        {
            base.Dispose();

            // The injected event stream is disposed after the base cleanup, so nothing else may
            // use it once the strategy is disposed.
            _eventProvider.Dispose();
        }

        private void OnPongTimedOut()
        {
            Log.Warn("Pong timed out, reconnecting");
            // A reconnect is scheduled only when the connection reports it can reconnect;
            // otherwise the timeout is only logged. The started task is not awaited, so the event
            // handler returns at once.
            if (_connection.CanReconnect)
                _ambientTaskFactory.UtilityTaskFactory.StartNew(() => ReconnectAsync());
        }

        protected override void OnConnectionClosed(MessagingDisconnectedEventArgs messagingDisconnectedEventArgs)
        {
            LogDisconnected(messagingDisconnectedEventArgs);
        }

        protected override void OnConnecting(WebSocketConnectData connectData)
        {
            LogConnecting(connectData);
        }

        protected override void OnConnectAttemptCanceled(OperationCanceledException operationCanceledException)
        {
            LogConnectAttemptCanceled();
        }

        protected override void OnConnectAttemptFailed(MessagingException messagingException)
        {
            LogConnectAttemptFailed(messagingException);
        }

        protected override void OnDisonnectFailed(Exception e)
        {
            LogDisconnectFailed(e);
        }

        protected override void OnConnectAttemptFailedUnexpectedly(Exception exception)
        {
            LogConnectAttemptFailedUnexpectedly(exception);
        }

        protected override void OnConnected()
        {
            LogConnected();
        }

        protected override void OnReconnecting()
        {
            LogReconnecting();
        }

        protected override void OnReconnectFailed(AggregateException aggregateException)
        {
            // Only the last inner exception of the aggregate is logged; the others are dropped.
            LogReconnectFailed(aggregateException.InnerExceptions.Last());
        }

        /// <summary>
        /// Nothing is logged or reported for disconnecting or closing.
        /// </summary>
        protected override void OnDisconnecting()
        {
        }

        protected override void OnClosing()
        {
        }

        private void LogConnecting(WebSocketConnectData connectData)
        {
            var endpoint = connectData.Uri.ToString();

            Log.Info("Connecting to messaging, url: " + endpoint);

            _eventProvider.Connecting(endpoint);
        }

        /// <summary>
        /// The disconnect arguments are not read; only the fact of disconnection is logged and
        /// reported.
        /// </summary>
        private void LogDisconnected(MessagingDisconnectedEventArgs messagingDisconnectedEventArgs)
        {
            Log.Info("Messaging listener disconnected");

            _eventProvider.Disconnected();
        }

        /// <summary>
        /// Cancellation is logged only and is not reported to the event stream.
        /// </summary>
        private void LogConnectAttemptCanceled()
        {
            Log.Warn("Connect attempt canceled");
        }

        private void LogConnectAttemptFailed(MessagingException messagingException)
        {
            Log.Warn("Messaging connect attempt failed", messagingException);
            _eventProvider.ConnectAttemptFailed(messagingException);
        }

        /// <summary>
        /// Unexpected errors reach the event stream through the same ConnectAttemptFailed call as
        /// messaging failures.
        /// </summary>
        private void LogConnectAttemptFailedUnexpectedly(Exception exception)
        {
            Log.Warn("Unexpected error occured while connecting to messaging", exception);

            _eventProvider.ConnectAttemptFailed(exception);
        }

        private void LogConnected()
        {
            Log.Info("Messaging listener connected to endpoint");

            _eventProvider.ConnectSucceeded();
        }

        private void LogReconnecting()
        {
            Log.Info("Reconnecting to messaging endpoint");

            _eventProvider.Reconnecting();
        }

        /// <summary>
        /// Reconnect and disconnect failures reach the log but not the event stream.
        /// </summary>
        private static void LogReconnectFailed(Exception lastException)
        {
            Log.Warn("Messaging Reconnect failed", lastException);
        }

        private void LogDisconnectFailed(Exception exception)
        {
            Log.Error("Disconnect failed", exception);
        }
    }
}
