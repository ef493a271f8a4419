/*
 * Opens a new WebSocketClient on each connect and swaps it in for the old one only after the
 * connect succeeds, then starts a background receive loop that raises MessageReceived for each
 * message. DisconnectAsync and Dispose mark the close as the client's own and cancel the loop.
 * When the loop ends it raises Closed, but only if its client is still the current one, so a loop
 * from an earlier socket stays silent. A WebSocketException that the client's own close did not
 * cause is reported as PongTimedOut before Closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using WebSockets;

namespace Messaging
{
    /// <summary>
    /// A messaging connection over a WebSocket (the WebSockets library's client): a new socket for each connect,
    /// a receive loop that hands each message on, and Closed when the socket ends. The socket sends the
    /// keep-alive pings itself; when the server stops answering them the socket fails, raising PongTimedOut and Closed.
    /// </summary>
    public class WebSocketConnection : IWebSocketConnection, IWebSocketMessenger
    {
        private static readonly TimeSpan KeepAliveInterval = TimeSpan.FromSeconds(30);

        private WebSocketClient _client;
        private CancellationTokenSource _receiveCancellation;
        private bool _closingByClient;
        private bool _disposed;

        public bool IsConnected => _client != null && _client.State == WebSocketState.Open;

        public bool CanReconnect => !_disposed;

        public event Action<MessagingDisconnectedEventArgs> Closed;

        public event Action PongTimedOut;

        public event Action<WebSocketMessage> MessageReceived;

        public async Task ConnectAsync(WebSocketConnectData connectData, IReadOnlyDictionary<string, string> headers, CancellationToken cancellationToken)
        {
            if (_disposed) throw new ObjectDisposedException(nameof(WebSocketConnection));

            var client = new WebSocketClient(KeepAliveInterval);
            try
            {
                // The headers are copied into a new dictionary for the client, and null headers
                // are passed on as null.
                await client.ConnectAsync(connectData.Uri, headers?.ToDictionary(h => h.Key, h => h.Value), cancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // A cancelled or failed connect disposes only the new client, so the current
                // client, if there is one, stays in place.
                client.Dispose();
                throw;
            }
            catch (Exception e)
            {
                client.Dispose();
                throw new MessagingException("WebSocket connect to " + connectData.Uri + " failed", e);
            }

            // The previous client is disposed only after the new one has connected. Any loop still
            // running on the old client no longer matches _client, so it raises no Closed.
            _client?.Dispose();
            _client = client;
            _closingByClient = false;
            _receiveCancellation = new CancellationTokenSource();
            // The token is copied into a local so the loop keeps this connection's token even
            // after a later connect replaces _receiveCancellation.
            var receiveCancellation = _receiveCancellation.Token;
            _ = Task.Run(() => ReceiveLoop(client, receiveCancellation));
        }

        public async Task DisconnectAsync(WebSocketDisconnectData disconnectData, CancellationToken cancellationToken)
        {
            var client = _client;
            if (client == null) return;

            // This is set before closing so the receive loop reports the end as the client's own
            // and does not raise PongTimedOut.
            _closingByClient = true;
            try
            {
                await client.CloseAsync(disconnectData.CloseStatus, cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                // The loop is cancelled in finally so that it stops even when the close handshake
                // throws.
                _receiveCancellation?.Cancel();
            }
        }

        public Task SendAsync(string text, CancellationToken cancellationToken)
        {
            if (!IsConnected) throw new MessagingException("WebSocket is not connected", null);

            return _client.SendAsync(text, cancellationToken);
        }

        public void Dispose()
        {
            if (_disposed) return;

            _disposed = true;
            _closingByClient = true;
            _receiveCancellation?.Cancel();
            _client?.Dispose();
        }

        private async Task ReceiveLoop(WebSocketClient client, CancellationToken cancellationToken)
        {
            Exception error = null;
            try
            {
                while (!cancellationToken.IsCancellationRequested)
                {
                    var message = await client.ReceiveAsync(cancellationToken).ConfigureAwait(false);
                    // A null message ends the loop as a normal close with no error, and Closed
                    // then carries a null error.
                    if (message == null) break;

                    MessageReceived?.Invoke(message);
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                error = e;
                if (e is WebSocketException && !_closingByClient)
                {
                    PongTimedOut?.Invoke();
                }
            }

            if (client == _client)
            {
                Closed?.Invoke(new MessagingDisconnectedEventArgs(_closingByClient, error));
            }
        }
    }
}
