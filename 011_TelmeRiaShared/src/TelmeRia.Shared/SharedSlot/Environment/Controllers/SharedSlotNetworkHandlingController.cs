using Core.Network;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    /// <summary>Whether the device is online, asked before the shared slot's container is loaded.</summary>
    public class SharedSlotNetworkHandlingController
    {
        private readonly INetworkStatusMonitor _networkStatusMonitor;

        public SharedSlotNetworkHandlingController(INetworkStatusMonitor networkStatusMonitor)
        {
            _networkStatusMonitor = networkStatusMonitor;
        }

        public bool HasNetworkConnection
        {
            get
            {
                _networkStatusMonitor.Check();
                return _networkStatusMonitor.Status.IsConnected;
            }
        }
    }
}
