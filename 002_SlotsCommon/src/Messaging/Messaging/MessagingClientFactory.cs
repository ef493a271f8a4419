/*
 * Builds MessagingClient instances that share one matching API, one retrying authorization
 * service, one transport factory, one STOMP message history and one set of observers. The
 * constructor fills in any dependency that is not supplied: an HttpClient factory that creates a
 * new client on each call, no-op observers, and a RequestedTransportFactory. Create makes a new
 * STOMP protocol factory from each client's settings. It hands the client a local connection
 * factory that builds a new Connection every time the client needs one.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Nucleus;
using Nucleus.Authorization;
using Nucleus.Delivery;
using Nucleus.Logging;
using Nucleus.Protocols;
using Nucleus.Protocols.Stomp;
using Nucleus.Serialization;
using Nucleus.Transports;
using Nucleus.WebSockets;
using Messaging.Matching;
using Nucleus.WebSockets.Connectors.Standard;

namespace Messaging
{
    public class MessagingClientFactory
    {
        private readonly LogContext _logContext;
        private readonly IDtoFormatter _dtoFormatter;
        private readonly IMessagingMatchingApi _matchingApi;
        private readonly ITransportFactory _transportFactory;
        private readonly RetryAuthorizationServiceDecorator _authorizationService;
        private readonly StompMessageHistory _stompMessageHistory;

        private readonly IMessagingClientObserver _messagingClientObserver;
        private readonly IConnectionObserver _connectionObserver;
        private readonly IDeliveryObserver _deliveryObserver;

        public MessagingClientFactory(
            IDtoFormatter dtoFormatter,
            Func<HttpClient>? httpClientFactory = null,
            IMessagingMatchingApi? matchingApi = null,
            ITransportFactory? transportFactory = null,
            IMessagingMatchingApiObserver? matchingApiObserver = null,
            IMessagingClientObserver? messagingClientObserver = null,
            IConnectionObserver? connectionObserver = null,
            IDeliveryObserver? deliveryObserver = null,

            int authTimeoutMs = 10000,
            int authRetriesCount = 3)
        {
            _dtoFormatter = dtoFormatter;
            _logContext = new LogContext("Messaging");
            // This single history instance is shared by every client this factory creates.
            _stompMessageHistory = new StompMessageHistory(100);

            // The default factory returns a new HttpClient on each invocation. The matching API
            // and the authorization service both use it.
            httpClientFactory ??= CreateHttpClient;
            matchingApiObserver ??= new NullMessagingMatchingApiObserver();
            _matchingApi = matchingApi ?? new MessagingMatchingApi(
                httpClientFactory,
                dtoFormatter,
                matchingApiObserver);

            // authTimeoutMs and authRetriesCount configure the retry decorator wrapped around the
            // plain AuthorizationService.
            _authorizationService = new RetryAuthorizationServiceDecorator(new AuthorizationService(httpClientFactory, dtoFormatter, _logContext), _logContext, authTimeoutMs, authRetriesCount);

            _transportFactory = transportFactory ?? new RequestedTransportFactory(_logContext);

            _messagingClientObserver = messagingClientObserver ?? new NullMessagingClientObserver();
            _connectionObserver = connectionObserver ?? new NullConnectionObserver();
            _deliveryObserver = deliveryObserver ?? new NullDeliveryObserver();
        }

        private static HttpClient CreateHttpClient() => new HttpClient();

        public MessagingClient Create(
            string matchingUrl,
            Func<Task<Dictionary<string, string>>> getMatchingParameters,
            MessagingClientSettings? clientSettings = null)
        {
            // Without settings, the client uses MessagingClientSettings defaults, such as a 500 ms
            // retry delay and the WebSocket transport.
            clientSettings ??= new MessagingClientSettings();

            StompProtocolFactory protocolFactory = new StompProtocolFactory(clientSettings, _stompMessageHistory, _logContext);

            return new MessagingClient(
                _dtoFormatter,
                _matchingApi,
                matchingUrl, 
                getMatchingParameters,
                CreateConnection, 
                clientSettings,
                _authorizationService,
                _messagingClientObserver, 
                _connectionObserver, 
                _deliveryObserver,
                _logContext);

            // Captures this call's protocolFactory, so connections for one client use its
            // settings, while the transport factory is shared across clients.
            IConnection<Nucleus.Message<string>> CreateConnection() => new Connection<Nucleus.Message<string>>(
                _transportFactory,
                protocolFactory,
                _logContext);
        }
    }
}
