/*
 * Configures the shared Lantavex messaging service for WebSockets. The endpoint URI from settings
 * is parsed once, every connect request is built around it, and each disconnect reason maps to a
 * WebSocket close status.
 */
using Core.Network;
using Messaging;
using System;

namespace Slots.Common.Messaging.WebSockets
{
    public class LantavexWebSocketsMessagingService :
        LantavexMessagingServiceBase<IWebSocketConnection, IWebSocketMessenger, WebSocketConnectData, WebSocketDisconnectData>, ILantavexWebSocketsMessagingService
    {
        private readonly Uri _webSocketEndpointUri;

        public LantavexWebSocketsMessagingService(
            LantavexMessagingSettings settings,
            IWebSocketConnection underlyingConnection,
            IWebSocketMessenger underlyingMessenger,
            IMessenger messenger,
            INetworkStatusMonitor networkStatusMonitor,
            IAdditionalDataProvider additionalDataProvider,
            ILantavexWebSocketsMessagingConnectStrategy messagingConnectStrategy)
            : base(settings, messenger, underlyingConnection, underlyingMessenger, networkStatusMonitor, additionalDataProvider, messagingConnectStrategy)
        {
            // Creating the Uri throws on a malformed MessagingEndpointUri, so a bad setting fails
            // when the service is constructed rather than at connect time.
            _webSocketEndpointUri = new Uri(settings.MessagingEndpointUri);
        }

        public override string ProtocolName => "WebSocket";

        protected override WebSocketConnectData GetConnectData()
        {
            // A fresh connect data object is built on each call, always around the same parsed
            // URI.
            return new WebSocketConnectData(_webSocketEndpointUri);
        }

        protected override WebSocketDisconnectData GetDisconnectData(LantavexMessagingServiceBase<IWebSocketConnection, IWebSocketMessenger, WebSocketConnectData, WebSocketDisconnectData>.DisconnectReason disconnectReason)
        {
            switch (disconnectReason)
            {
                case DisconnectReason.Normal:
                    return new WebSocketDisconnectData(global::WebSockets.WebSocketCloseStatus.NormalClosure);
                case DisconnectReason.ClientGoingAway:
                    return new WebSocketDisconnectData(global::WebSockets.WebSocketCloseStatus.EndpointUnavailable);
                case DisconnectReason.ProtocolError:
                    return new WebSocketDisconnectData(global::WebSockets.WebSocketCloseStatus.ProtocolError);
                // Any reason without its own case closes with InternalServerError.
                default:
                    return new WebSocketDisconnectData(global::WebSockets.WebSocketCloseStatus.InternalServerError);
            }
        }
    }
}
