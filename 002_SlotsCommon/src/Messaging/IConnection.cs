using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Messaging
{
    /// <summary>
    /// A connection to the messaging server over one transport: connect (with the handshake's headers), disconnect,
    /// and Closed when it ends. A failed connect throws a <see cref="MessagingException"/>.
    /// </summary>
    public interface IConnection<in TConnectData, in TDisconnectData> : IDisposable
    {
        bool IsConnected { get; }

        bool CanReconnect { get; }

        event Action<MessagingDisconnectedEventArgs> Closed;

        Task ConnectAsync(TConnectData connectData, IReadOnlyDictionary<string, string> headers, CancellationToken cancellationToken);

        Task DisconnectAsync(TDisconnectData disconnectData, CancellationToken cancellationToken);
    }
}
