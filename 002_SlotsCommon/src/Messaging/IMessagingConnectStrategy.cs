using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Messaging
{
    /// <summary>
    /// Connects a messaging connection and keeps it up: a lost connection is tried again as the backoff says.
    /// </summary>
    public interface IMessagingConnectStrategy<in TConnectData, in TDisconnectData> : IDisposable
    {
        Task<bool> ConnectAsync(TConnectData connectData, IReadOnlyDictionary<string, string> headers, CancellationToken cancellationToken);

        Task<bool> ReconnectAsync();

        Task DisconnectAsync(TDisconnectData disconnectData, CancellationToken cancellationToken);
    }
}
