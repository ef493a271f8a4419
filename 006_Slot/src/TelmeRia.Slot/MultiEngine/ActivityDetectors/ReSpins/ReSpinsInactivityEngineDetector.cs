using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins
{
    /// <summary>An engine active while the response is not in respins (the regular reels a respins grid replaces).</summary>
    public class ReSpinsInactivityEngineDetector : IActivityEngineDetector
    {
        private readonly ReSpinsActivityEngineDetector _reSpinsDetector = new ReSpinsActivityEngineDetector();

        public bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            return !_reSpinsDetector.IsActive(viewReels, current, previous);
        }
    }
}
