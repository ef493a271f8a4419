/*
 * Tells the analytics the current connection type as a string. The network status monitor's
 * verdict is checked first, then Android's active network info.
 */
using Android.Content;
using Android.Net;

using Core.Network;

using Slots.Common.Analytics.Network;

namespace Slots.Android.Common
{
    /// <summary>
    /// The type of the device's network connection for the analytics: the active network's type (WIFI, MOBILE...),
    /// or "NONE" when the device is offline.
    /// </summary>
    public class AndroidNetworkConnectionManager : IPlatformNetworkConnectionManager
    {
        public const string NoConnection = "NONE";
        public const string UnknownConnection = "UNKNOWN";

        private readonly Context _context;
        private readonly INetworkStatusMonitor _networkStatusMonitor;

        public AndroidNetworkConnectionManager(Context context, INetworkStatusMonitor networkStatusMonitor)
        {
            _context = context;
            _networkStatusMonitor = networkStatusMonitor;
        }

        public string GetNetworkType()
        {
            // Only an explicit disconnected status returns early. A null monitor or a null status
            // falls through to the system check.
            if (_networkStatusMonitor?.Status?.IsConnected == false)
                return NoConnection;

            var connectivityManager = _context.GetSystemService(Context.ConnectivityService) as ConnectivityManager;
            var networkInfo = connectivityManager?.ActiveNetworkInfo;

            if (networkInfo == null || !networkInfo.IsConnected)
                return NoConnection;

            // Android's name of the network type, such as "WIFI"; UNKNOWN covers a null name.
            return networkInfo.TypeName ?? UnknownConnection;
        }
    }
}
