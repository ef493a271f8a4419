/*
 * IInstallSourceAware reports an install source string, and a successor receives such a provider
 * through SetInstallSourceAware.
 */
namespace Slots.Common.DeviceInfo
{
    public interface IInstallSourceAware

    {
        string GetInstallSource();
    }

    public interface IInstallSourceAwareSuccessor
    {
        void SetInstallSourceAware(IInstallSourceAware installSourceAware);
    }
}
