/*
 * Rewrites a messaging error caused by a WebSocket handshake that got HTTP 401 on the upgrade
 * response. It becomes a MessagingUnauthorizedException carrying the request's sessionId header,
 * flagged true. Every other error is returned unchanged, flagged false.
 */
using Messaging;
using WebSockets;

namespace Slots.Common.Messaging
{
    public class LantavexMessagingErrorCategorizer : IErrorRecognizer
    {
        public CategorizeResult Categorize(MessagingException messagingException)
        {
            // ResponseInfo is checked for null before StatusCode is read, so a handshake failure
            // without a response falls through to the unchanged result.
            if (messagingException.InnerException is WebSocketHandshakeException webSocketHandshakeException &&
                webSocketHandshakeException.OccuredOn == WebSocketHandshakeException.When.OnWebSocketUpggradeResponseStatusError &&
                webSocketHandshakeException.ResponseInfo != null &&
                (int)webSocketHandshakeException.ResponseInfo.StatusCode == 401)
            {
                string sessionId = webSocketHandshakeException.Request.Headers["sessionId"];

                return new CategorizeResult(
                    new MessagingUnauthorizedException("Handshake failed: Unauthorized", messagingException) { SessionId = sessionId },
                    true);
            }

            return new CategorizeResult(messagingException, false);
        }
    }
}
