using System;

namespace Messaging
{
    /// <summary>
    /// A messaging connection over a WebSocket.
    /// </summary>
    public interface IWebSocketConnection : IConnection<WebSocketConnectData, WebSocketDisconnectData>
    {
        /// <summary>
        /// The server stopped answering the keep-alive pings while the socket still looked open.
        /// </summary>
        event Action PongTimedOut;
    }
}
