/*
 * Returns the current network type from the platform as a string.
 */
namespace Slots.Common.Analytics.Network
{
    public interface IPlatformNetworkConnectionManager
    {
        string GetNetworkType();
    }
}
