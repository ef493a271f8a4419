using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.MultiEngine.ActivityDetectors
{
    /// <summary>
    /// An engine's activity detector that the slot params are made with before the detector that decides is known:
    /// the component that decides (as slot 214's slot switcher) sets it. Inactive while none is set.
    /// </summary>
    public class ActivityDetectorBridge : IActivityEngineDetector
    {
        public IActivityEngineDetector Detector { get; set; }

        public bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            return Detector != null && Detector.IsActive(viewReels, current, previous);
        }
    }
}
