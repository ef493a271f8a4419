/*
 * Creates the transport a connection asks for, either WebSocket or long polling. The constructor
 * builds one WebSocket connector over an HttpCommunicator and one NucleusContext, and every
 * transport this factory creates reuses them. Each WebSocket transport gets its own
 * CustomClientWebSocket. Observers that are not supplied are replaced with no-op ones.
 */
using System;
using Nucleus.Logging;
using Nucleus.Protocols;
using Nucleus.Transports;
using Nucleus.WebSockets;
using Nucleus.WebSockets.Connectors.Standard;

namespace Messaging
{
    public class RequestedTransportFactory : ITransportFactory
    {
        private readonly LogContext _logContext;
        private readonly IWebSocketConnector _webSocketConnector;
        private readonly NucleusContext _nucleusContext;
        private readonly TimeSpan _webSocketReceiveCancellationDelay;

        public RequestedTransportFactory(
            LogContext logContext,
            IHttpCommunicatorObserver? httpCommunicatorObserver = null,
            IWebSocketConnectorObserver? webSocketConnectorObserver = null,
            int webSocketCancellationDelayMs = 5000)
        {
            _logContext = logContext;

            httpCommunicatorObserver ??= new NullHttpCommunicatorObserver();
            webSocketConnectorObserver ??= new NullWebSocketConnectorObserver();

            _webSocketConnector = new DefaultWebSocketConnector(
                new HttpCommunicator(httpCommunicatorObserver, _logContext),
                webSocketConnectorObserver,
                15000);

            // The default is 5000 ms. The value goes unchanged to every WebSocketTransport as its
            // receive cancellation delay.
            _webSocketReceiveCancellationDelay = TimeSpan.FromMilliseconds(webSocketCancellationDelayMs);
            _nucleusContext = new NucleusContext();
        }

        /// <summary>
        /// Only WebSocket and LongPolling are supported. Any other TransportType throws
        /// ArgumentOutOfRangeException naming the argument.
        /// </summary>
        public ITransport CreateTransport(TransportType preferredTransportType) => preferredTransportType switch
        {
            TransportType.WebSocket => new WebSocketTransport(
                new CustomClientWebSocket(_webSocketConnector),
                _logContext,
                _webSocketReceiveCancellationDelay),

            TransportType.LongPolling => new LongPollingTransport(_nucleusContext, _logContext),

            _ => throw new ArgumentOutOfRangeException(nameof(preferredTransportType), preferredTransportType, null),
        };
    }
}
