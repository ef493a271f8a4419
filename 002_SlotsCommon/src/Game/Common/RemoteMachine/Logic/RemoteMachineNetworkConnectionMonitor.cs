/*
 * Maps network connectivity changes to download modes on the remote machine resource manager. The
 * constructor subscribes before calling Check, so a change reported by that check already reaches
 * the handler. Dispose only removes the subscription.
 */
using System;
using Core.Network;
using RemoteResources;
using Slots.Common.RemoteResource.Machines.Model;

namespace Slots.Common.RemoteResource.Machines.Logic
{
    public class RemoteMachineNetworkConnectionMonitor : IDisposable
    {
        private readonly INetworkStatusMonitor _networkStatusMonitor;
        private readonly IRemoteResourceManager<int, RemoteMachineResource> _remoteResourceManager;

        public RemoteMachineNetworkConnectionMonitor(INetworkStatusMonitor networkStatusMonitor,
            IRemoteResourceManager<int, RemoteMachineResource> remoteResourceManager)
        {
            _networkStatusMonitor = networkStatusMonitor;
            _remoteResourceManager = remoteResourceManager;
            _networkStatusMonitor.Changed += NetworkStatusMonitorOnChanged;
            _networkStatusMonitor.Check();
        }

        private void NetworkStatusMonitorOnChanged(NetworkStatus oldStatus, NetworkStatus newStatus)
        {
            // Only the new status's connection kind matters; the old status is ignored.
            _remoteResourceManager.SwitchDownloadMode(ToDownloadMode(newStatus.Connection));
        }

        private DownloadMode ToDownloadMode(NetworkConnection connection)
        {
            switch (connection)
            {
                case NetworkConnection.None:
                    return DownloadMode.StopDownload;
                case NetworkConnection.Limited:
                    return DownloadMode.Limited;
                case NetworkConnection.Full:
                    return DownloadMode.Full;
                default:
                    // Any connection value other than the three handled throws, and the exception
                    // leaves the Changed handler.
                    throw new ArgumentOutOfRangeException("connection");
            }
        }

        public void Dispose()
        {
            _networkStatusMonitor.Changed -= NetworkStatusMonitorOnChanged;
        }
    }
}
