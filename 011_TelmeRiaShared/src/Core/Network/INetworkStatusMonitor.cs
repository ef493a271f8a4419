using System;
using System.Net.NetworkInformation;

namespace Core.Network
{
    public class NetworkStatus
    {
        public NetworkStatus(bool isConnected)
        {
            IsConnected = isConnected;
            Connection = isConnected ? NetworkConnection.Full : NetworkConnection.None;
        }

        public bool IsConnected { get; }

        /// <summary>How the device is connected: the remote machines' downloads go by it (Limited on a metered network).</summary>
        public NetworkConnection Connection { get; }

        public override string ToString() => IsConnected ? "Connected" : "NotConnected";
    }

    public enum NetworkConnection
    {
        None,
        Limited,
        Full
    }

    /// <summary>Knows whether the device is online and tells when that changes.</summary>
    public interface INetworkStatusMonitor
    {
        NetworkStatus Status { get; }
        event Action<NetworkStatus, NetworkStatus> Changed;
        void Check();
    }

    /// <summary>Reads the machine's network interfaces.</summary>
    public class NetworkStatusMonitor : INetworkStatusMonitor
    {
        public NetworkStatus Status { get; private set; } = new NetworkStatus(NetworkInterface.GetIsNetworkAvailable());

        public event Action<NetworkStatus, NetworkStatus> Changed;

        public void Check()
        {
            var status = new NetworkStatus(NetworkInterface.GetIsNetworkAvailable());
            if (status.IsConnected == Status.IsConnected) return;
            var old = Status;
            Status = status;
            Changed?.Invoke(old, status);
        }
    }
}
