using WebSockets;

namespace Messaging
{
    /// <summary>
    /// The close status a WebSocket messaging connection is closed with.
    /// </summary>
    public class WebSocketDisconnectData
    {
        public WebSocketDisconnectData(WebSocketCloseStatus closeStatus)
        {
            CloseStatus = closeStatus;
        }

        public WebSocketCloseStatus CloseStatus { get; }
    }
}
