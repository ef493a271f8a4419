/*
 * Returns the same fixed "not applicable" install source on every call.
 */
namespace Slots.Common.DeviceInfo
{
    public class DefaultInstallSourceAware : IInstallSourceAware
    {
        public string GetInstallSource()
        {
            return "not applicable";
        }
    }
}
