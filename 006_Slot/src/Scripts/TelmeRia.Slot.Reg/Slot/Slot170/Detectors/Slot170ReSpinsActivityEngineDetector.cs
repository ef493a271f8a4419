/*
 * Decides from the respin counters of the current and previous spin responses whether respins are
 * running, starting or ending. The active window includes the spin where the counter returns to
 * zero, so a previous count of 2 followed by 0 still counts as active.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;

namespace TelmeRia.Slot.Slot.Slot170.Detectors
{
    public class Slot170ReSpinsActivityEngineDetector : IActivityReSpinDetector
    {
        public bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            return current.ReSpinCount > 0 || IsLastReSpin(current, previous);
        }

        public bool IsLastReSpin(SpinResponse current, SpinResponse previous)
        {
            return previous is {ReSpinCount: > 0} && current.ReSpinCount == 0;
        }

        public bool IsFirstReSpin(SpinResponse current, SpinResponse previous)
        {
            // A null previous response counts as zero respins, so the first response with a
            // positive count is the first respin.
            return (previous is null || previous.ReSpinCount == 0) && current.ReSpinCount > 0;
        }
    }
}
