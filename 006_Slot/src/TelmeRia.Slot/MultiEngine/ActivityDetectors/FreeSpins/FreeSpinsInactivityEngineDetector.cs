using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins
{
    /// <summary>An engine active while the response is not in free spins (the regular reels the free spins reels replace).</summary>
    public class FreeSpinsInactivityEngineDetector : IActivityEngineDetector
    {
        private readonly FreeSpinsActivityEngineDetector _freeSpinsDetector = new FreeSpinsActivityEngineDetector();

        public bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            return !_freeSpinsDetector.IsActive(viewReels, current, previous);
        }
    }
}
