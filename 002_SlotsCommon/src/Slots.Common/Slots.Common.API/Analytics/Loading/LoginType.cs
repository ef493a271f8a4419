/*
 * Login kinds for loading analytics: new install, new version, or regular.
 */
namespace Slots.Common.Analytics.EventStreaming.Loading
{
    public enum LoginType
    {
        NewInstall,
        NewVersion,
        Regular,
    }
}
