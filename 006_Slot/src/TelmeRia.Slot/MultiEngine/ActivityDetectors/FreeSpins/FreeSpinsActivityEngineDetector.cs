/*
 * Reads the free spins count of the current and previous responses to tell when free spins are
 * running, starting or ending.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins
{
    /// <summary>An engine active while the response is in free spins (the last free spin included).</summary>
    public class FreeSpinsActivityEngineDetector : IActivityFreeSpinsDetector
    {
        public virtual bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            // The spin that ends free spins still counts as active. For example, previous Count 1
            // and current Count 0 gives IsLastFreeSpin true, so the engine is active; the next
            // spin (0 then 0) is not.
            return IsActive(current) || IsLastFreeSpin(current, previous);
        }

        public bool IsActive(SpinResponse current) => FreeSpinsLeft(current) > 0;

        public bool IsFirstFreeSpin(SpinResponse current, SpinResponse previous)
        {
            // && binds tighter than ||. So current.FreeSpins must be present, and then either
            // IsBegin is set or the count rose from zero.
            return current?.FreeSpins != null && (current.FreeSpins.IsBegin || FreeSpinsLeft(previous) == 0 && FreeSpinsLeft(current) > 0);
        }

        public bool IsLastFreeSpin(SpinResponse current, SpinResponse previous)
        {
            return FreeSpinsLeft(previous) > 0 && FreeSpinsLeft(current) == 0;
        }

        /// <summary>
        /// A null response or null FreeSpins counts as zero spins left.
        /// </summary>
        private static int FreeSpinsLeft(SpinResponse response) => response?.FreeSpins?.Count ?? 0;
    }
}
