using System;
using System.Threading;
using System.Threading.Tasks;
using WebSockets;

namespace Messaging
{
    /// <summary>
    /// The raw messages of a WebSocket messaging connection: those received, and sending text.
    /// </summary>
    public interface IWebSocketMessenger
    {
        event Action<WebSocketMessage> MessageReceived;

        Task SendAsync(string text, CancellationToken cancellationToken);
    }
}
