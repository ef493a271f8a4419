/*
 * Reads ReSpinCount of the current and previous responses to tell when respins are running,
 * starting or ending.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins
{
    /// <summary>An engine active while the response is in respins (the last respin included).</summary>
    public class ReSpinsActivityEngineDetector : IActivityReSpinDetector
    {
        public virtual bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            // The respin that drops the count to zero still counts as active. For example,
            // previous 2 and current 0 is active; 0 then 0 is not.
            return IsActive(current) || IsLastReSpin(current, previous);
        }

        public bool IsActive(SpinResponse current) => ReSpinsLeft(current) > 0;

        public bool IsFirstReSpin(SpinResponse current, SpinResponse previous)
        {
            // Unlike free spins, there is no begin flag: only a rise from zero marks the first
            // respin.
            return ReSpinsLeft(previous) == 0 && ReSpinsLeft(current) > 0;
        }

        public bool IsLastReSpin(SpinResponse current, SpinResponse previous)
        {
            return ReSpinsLeft(previous) > 0 && ReSpinsLeft(current) == 0;
        }

        /// <summary>
        /// A null response counts as zero respins.
        /// </summary>
        private static int ReSpinsLeft(SpinResponse response) => response?.ReSpinCount ?? 0;
    }
}
