/*
 * Decides whether free spins activity is active for Slot134. It also reports active on the first
 * and last free spin whenever a previous response is available.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using System.Collections.Generic;
namespace TelmeRia.Slot.Slot.Slot134
{
    internal class Slot134FreeSpinsActivityEngineDetector : FreeSpinsActivityEngineDetector
    {
        public override bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            // Without a previous response the first and last spin checks are skipped, because they
            // compare both responses.
            if (previous == null)
            {
                return base.IsActive(current);
            }

            if (IsFirstFreeSpin(current, previous) || IsLastFreeSpin(current, previous))
            {
                return true;
            }

            return base.IsActive(current);
        }
    }
}
