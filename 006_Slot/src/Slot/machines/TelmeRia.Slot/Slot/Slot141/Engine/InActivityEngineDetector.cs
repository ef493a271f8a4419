/*
 * Reports an engine as active only when none of the wrapped detectors reports it active, turning
 * "active" detectors into an "inactive" check.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;

namespace TelmeRia.Slot.Slot.Slot141.Engine
{
    public class InActivityEngineDetector : IActivityEngineDetector
    {
        private readonly IActivityEngineDetector[] _activityDetectors;

        public InActivityEngineDetector(params IActivityEngineDetector[] activityDetectors)
        {
            _activityDetectors = activityDetectors;
        }
        
        public bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            // With no detectors passed, All over the empty array returns true, so the engine
            // counts as active.
            return _activityDetectors.All(detector => !detector.IsActive(viewReels, current, previous));
        }
    }
}
