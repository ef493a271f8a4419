/*
 * Contract of a WebSocket messaging service: a messenger for subscribers, connection state, a
 * persistent-connection switch and cancellable connect and disconnect calls. The pause and resume
 * hooks match the public members of the messaging service base class.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Messaging;

namespace Slots.Common.Messaging.WebSockets
{
    /// <summary>
    /// The game's messaging service over a WebSocket.
    /// </summary>
    public interface ILantavexWebSocketsMessagingService : IDisposable
    {
        IMessenger Messenger { get; }

        string ProtocolName { get; }

        bool IsConnected { get; }

        bool PersistentConnection { get; set; }

        Task<bool> Connect(CancellationToken cancellationToken = default(CancellationToken));

        Task Disconnect(CancellationToken cancellationToken = default(CancellationToken));

        void HandleGamePaused();

        void HandleGameResumed();
    }
}
