/*
 * Adds checks that compare the current and previous spin responses to tell the first and last
 * respin.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins
{
    public interface IActivityReSpinDetector : IActivityEngineDetector
    {
        bool IsFirstReSpin(SpinResponse current, SpinResponse previous);

        bool IsLastReSpin(SpinResponse current, SpinResponse previous);
    }
}
