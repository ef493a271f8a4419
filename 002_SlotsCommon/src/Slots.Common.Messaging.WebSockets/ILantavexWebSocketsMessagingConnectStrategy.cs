using Messaging;

namespace Slots.Common.Messaging.WebSockets
{
    /// <summary>
    /// The connect strategy of the game's WebSocket messaging connection.
    /// </summary>
    public interface ILantavexWebSocketsMessagingConnectStrategy : IMessagingConnectStrategy<WebSocketConnectData, WebSocketDisconnectData>
    {
    }
}
