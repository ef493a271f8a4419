// Stand-in for the maker's WebSockets library: a WebSocket client over System.Net.WebSockets,
// its messages, its close statuses, and the handshake error that says where the connect failed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace WebSockets
{
    public enum WebSocketCloseStatus
    {
        NormalClosure = 1000,
        EndpointUnavailable = 1001,
        ProtocolError = 1002,
        InternalServerError = 1011
    }

    public class WebSocketMessage
    {
        public WebSocketMessage(string text)
        {
            TextPayload = text;
        }

        public WebSocketMessage(byte[] binary)
        {
            BinaryPayload = binary;
        }

        public bool IsTextMessage => TextPayload != null;
        public string TextPayload { get; }
        public byte[] BinaryPayload { get; }
    }

    public class WebSocketRequestInfo
    {
        public WebSocketRequestInfo(Uri uri, IDictionary<string, string> headers)
        {
            Uri = uri;
            Headers = new Dictionary<string, string>(headers ?? new Dictionary<string, string>(), StringComparer.OrdinalIgnoreCase);
        }

        public Uri Uri { get; }
        public Dictionary<string, string> Headers { get; }
    }

    public class WebSocketResponseInfo
    {
        public WebSocketResponseInfo(HttpStatusCode statusCode)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; }
    }

    public class WebSocketHandshakeException : Exception
    {
        public enum When { OnConnect, OnWebSocketUpggradeResponseStatusError }

        public WebSocketHandshakeException(When occuredOn, WebSocketRequestInfo request, WebSocketResponseInfo responseInfo, Exception inner)
            : base($"WebSocket handshake to {request.Uri} failed ({occuredOn}, {(int?)responseInfo?.StatusCode})", inner)
        {
            OccuredOn = occuredOn;
            Request = request;
            ResponseInfo = responseInfo;
        }

        public When OccuredOn { get; }
        public WebSocketRequestInfo Request { get; }
        public WebSocketResponseInfo ResponseInfo { get; }
    }

    public class WebSocketClient : IDisposable
    {
        private readonly ClientWebSocket _socket = new ClientWebSocket();

        public WebSocketClient()
        {
        }

        // Pings the server every keepAliveInterval; the socket fails when a pong does not come within as long.
        public WebSocketClient(TimeSpan keepAliveInterval)
        {
            _socket.Options.KeepAliveInterval = keepAliveInterval;
            _socket.Options.KeepAliveTimeout = keepAliveInterval;
        }

        public WebSocketState State => _socket.State;

        public async Task ConnectAsync(Uri uri, IDictionary<string, string> headers, CancellationToken cancellationToken)
        {
            var request = new WebSocketRequestInfo(uri, headers);
            foreach (var header in request.Headers)
            {
                _socket.Options.SetRequestHeader(header.Key, header.Value);
            }

            _socket.Options.CollectHttpResponseDetails = true;
            try
            {
                await _socket.ConnectAsync(uri, cancellationToken).ConfigureAwait(false);
            }
            catch (WebSocketException e)
            {
                var status = _socket.HttpStatusCode;
                throw status != 0
                    ? new WebSocketHandshakeException(WebSocketHandshakeException.When.OnWebSocketUpggradeResponseStatusError, request, new WebSocketResponseInfo(status), e)
                    : new WebSocketHandshakeException(WebSocketHandshakeException.When.OnConnect, request, null, e);
            }
        }

        public Task SendAsync(string text, CancellationToken cancellationToken) =>
            _socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(text)), WebSocketMessageType.Text, true, cancellationToken);

        // The next whole message, or null when the server closed the socket.
        public async Task<WebSocketMessage> ReceiveAsync(CancellationToken cancellationToken)
        {
            var buffer = new byte[8192];
            using (var stream = new MemoryStream())
            {
                WebSocketReceiveResult result;
                do
                {
                    result = await _socket.ReceiveAsync(new ArraySegment<byte>(buffer), cancellationToken).ConfigureAwait(false);
                    if (result.MessageType == WebSocketMessageType.Close) return null;
                    stream.Write(buffer, 0, result.Count);
                }
                while (!result.EndOfMessage);

                return result.MessageType == WebSocketMessageType.Text
                    ? new WebSocketMessage(Encoding.UTF8.GetString(stream.ToArray()))
                    : new WebSocketMessage(stream.ToArray());
            }
        }

        public Task CloseAsync(CancellationToken cancellationToken) => CloseAsync(WebSocketCloseStatus.NormalClosure, cancellationToken);

        public async Task CloseAsync(WebSocketCloseStatus closeStatus, CancellationToken cancellationToken)
        {
            if (_socket.State == WebSocketState.Open)
            {
                await _socket.CloseAsync((System.Net.WebSockets.WebSocketCloseStatus)closeStatus, string.Empty, cancellationToken).ConfigureAwait(false);
            }
        }

        public void Dispose() => _socket.Dispose();
    }
}
