/*
 * Adds checks that compare the current and previous spin responses to tell the first and last free
 * spin.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins
{
    public interface IActivityFreeSpinsDetector : IActivityEngineDetector
    {
        bool IsFirstFreeSpin(SpinResponse current, SpinResponse previous);

        bool IsLastFreeSpin(SpinResponse current, SpinResponse previous);
    }
}
