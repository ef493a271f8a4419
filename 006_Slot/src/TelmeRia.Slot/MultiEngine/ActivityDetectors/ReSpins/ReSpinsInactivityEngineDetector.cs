using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins
{
    /// <summary>An engine active while the response is not in respins (the regular reels a respins grid replaces).</summary>
    public class ReSpinsInactivityEngineDetector : IActivityReSpinDetector
    {
        private readonly ReSpinsActivityEngineDetector _reSpinsDetector = new ReSpinsActivityEngineDetector();

        public bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            return !_reSpinsDetector.IsActive(viewReels, current, previous);
        }

        // the respins it is inactive in are the respins detector's (slot 248's module registers it as one)
        public bool IsFirstReSpin(SpinResponse current, SpinResponse previous) => _reSpinsDetector.IsFirstReSpin(current, previous);

        public bool IsLastReSpin(SpinResponse current, SpinResponse previous) => _reSpinsDetector.IsLastReSpin(current, previous);
    }
}
