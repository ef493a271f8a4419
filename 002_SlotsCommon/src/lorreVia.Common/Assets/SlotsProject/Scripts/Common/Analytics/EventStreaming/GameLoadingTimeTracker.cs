/*
 * Records how long named loading steps took and reads back the container-build duration, returning
 * 0 when that step was never recorded.
 */
using System.Collections.Generic;

namespace Slots.Common.Analytics.EventStreaming.Loading
{
    public class GameLoadingTimeTracker : IGameLoadingTimeTracker
    {
        private readonly Dictionary<LoadingTimeStep, long> _loadingStepsTime = new Dictionary<LoadingTimeStep, long>();

        public void TrackLoadingStepTime(LoadingTimeStep loadingTimeStep, Core.Utils.StopwatchHelper.Measurement measurement)
        {
            // Dictionary.Add throws if the same step is tracked twice, so each step can be
            // recorded only once per tracker.
            _loadingStepsTime.Add(loadingTimeStep, measurement.Timing);
        }

        public long GetContainerBuildTime()
        {
            if (!_loadingStepsTime.ContainsKey(LoadingTimeStep.ContainerBuild))
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
                return 0;
            }

            return _loadingStepsTime[LoadingTimeStep.ContainerBuild];
        }
    }
}
