/*
 * Returns a bool from a minimum version string and a current version string.
 */
namespace Slots.Common.Settings
{
    public interface ILantavexVersionChecker
    {
        bool CheckVersion(string minVersion, string currentVersion);
    }

}
