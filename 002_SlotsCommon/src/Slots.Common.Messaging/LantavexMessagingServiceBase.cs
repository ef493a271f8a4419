/*
 * Base for a messaging service bound to one connection type. Connecting and disconnecting go
 * through the connect strategy, with connect and disconnect data supplied by the subclass and
 * headers taken from the additional data provider. A connect-requested flag, set by Connect and
 * cleared by Disconnect, decides whether a game pause drops the link, whether resuming brings it
 * back and whether a returning network triggers ReconnectAsync. Dispose removes the network status
 * subscription made in the constructor.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Network;
using Messaging;

namespace Slots.Common.Messaging
{
    /// <summary>
    /// The game's messaging service over one transport: connects through the connect strategy (with the headers of
    /// the additional data provider), disconnects when the game is paused unless the connection is persistent,
    /// connects again when the game resumes or the network comes back. Handlers subscribe to Messenger.
    /// </summary>
    public abstract class LantavexMessagingServiceBase<TConnection, TMessenger, TConnectData, TDisconnectData> : IDisposable
        where TConnection : IConnection<TConnectData, TDisconnectData>
    {
        /// <summary>
        /// Handed to GetDisconnectData. Within this class, Disconnect sends Normal and a game pause
        /// sends ClientGoingAway.
        /// </summary>
        public enum DisconnectReason
        {
            Normal,
            ClientGoingAway,
            ProtocolError,
            InternalError
        }

        private readonly TConnection _underlyingConnection;
        private readonly INetworkStatusMonitor _networkStatusMonitor;
        private readonly IAdditionalDataProvider _additionalDataProvider;
        private readonly IMessagingConnectStrategy<TConnectData, TDisconnectData> _messagingConnectStrategy;
        /// <summary>
        /// True from Connect until Disconnect. A pause leaves it set, so the resume and network
        /// handlers know to restore the link.
        /// </summary>
        private bool _connectRequested;

        protected LantavexMessagingServiceBase(
            LantavexMessagingSettings settings,
            IMessenger messenger,
            TConnection underlyingConnection,
            TMessenger underlyingMessenger,
            INetworkStatusMonitor networkStatusMonitor,
            IAdditionalDataProvider additionalDataProvider,
            IMessagingConnectStrategy<TConnectData, TDisconnectData> messagingConnectStrategy)
        {
            Settings = settings;
            Messenger = messenger;
            UnderlyingMessenger = underlyingMessenger;
            _underlyingConnection = underlyingConnection;
            _networkStatusMonitor = networkStatusMonitor;
            _additionalDataProvider = additionalDataProvider;
            _messagingConnectStrategy = messagingConnectStrategy;

            _networkStatusMonitor.Changed += OnNetworkStatusChanged;
        }

        protected LantavexMessagingSettings Settings { get; }

        protected TMessenger UnderlyingMessenger { get; }

        public IMessenger Messenger { get; }

        public abstract string ProtocolName { get; }

        public bool IsConnected => _underlyingConnection.IsConnected;

        public bool PersistentConnection { get; set; }

        public Task<bool> Connect(CancellationToken cancellationToken = default(CancellationToken))
        {
            _connectRequested = true;
            return _messagingConnectStrategy.ConnectAsync(GetConnectData(), _additionalDataProvider.AdditionalHeaders, cancellationToken);
        }

        public Task Disconnect(CancellationToken cancellationToken = default(CancellationToken))
        {
            _connectRequested = false;
            return _messagingConnectStrategy.DisconnectAsync(GetDisconnectData(DisconnectReason.Normal), cancellationToken);
        }

        public void HandleGamePaused()
        {
            // A persistent connection stays open through pauses, and nothing is dropped if Connect
            // was never called or Disconnect already ran.
            if (PersistentConnection || !_connectRequested) return;

            // The disconnect task is not awaited, so the pause handler returns before the link is
            // closed.
            _messagingConnectStrategy.DisconnectAsync(GetDisconnectData(DisconnectReason.ClientGoingAway), CancellationToken.None);
        }

        public void HandleGameResumed()
        {
            // Reconnects only when a connection is wanted and the link is actually down, for
            // example after the pause handler dropped it.
            if (!_connectRequested || IsConnected) return;

            _messagingConnectStrategy.ConnectAsync(GetConnectData(), _additionalDataProvider.AdditionalHeaders, CancellationToken.None);
        }

        public virtual void Dispose()
        {
            // Unsubscribes first, so a late network change cannot reach the strategy after it is
            // disposed.
            _networkStatusMonitor.Changed -= OnNetworkStatusChanged;
            _messagingConnectStrategy.Dispose();
            _underlyingConnection.Dispose();
            Messenger.Dispose();
        }

        protected abstract TConnectData GetConnectData();

        protected abstract TDisconnectData GetDisconnectData(DisconnectReason disconnectReason);

        private void OnNetworkStatusChanged(NetworkStatus oldStatus, NetworkStatus newStatus)
        {
            // Reacts only to the network changing from down to up. A status event while already
            // online, or after Disconnect, does not reconnect.
            if (newStatus.IsConnected && !oldStatus.IsConnected && _connectRequested && !IsConnected)
            {
                _messagingConnectStrategy.ReconnectAsync();
            }
        }
    }
}
