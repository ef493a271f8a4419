/*
 * Developer toggles: a dev mode check, session test mode, an internet switch and an integer HTTP
 * latency setting.
 */
namespace Slots.Common.DeveloperTools
{
    public interface IDevTools
    {
        void EnsureDevMode();

        bool IsDevMode { get; }
        bool IsSessionTestModeEnabled { get; set; }
        bool IsInternetEnabled { get; set; }
        int HttpLatency { get; set; }
    }
}
