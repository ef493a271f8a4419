/*
 * Sets the progressive indicator counter at the bonus step, which is when the current progress
 * maps to point -1. It reads the current and previous progress from the shared progressive
 * provider and turns them into points and sizes through the calculator wrapper. The async entry
 * runs the same update synchronously and returns an already completed task.
 */
using System.Threading;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot311.Progressive.Indicator;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Progress
{
    public class Slot311BonusStateUpdateProgress : IProgress<Slot237ProgressData>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot311ProgressiveIndicatorCounter _indicatorCounter;
        private readonly Slot311ProgressiveCalculatorWrapper _calculatorWrapper;
        private readonly Slot311ProgressiveProvider _progressiveProvider;

        public Slot311BonusStateUpdateProgress(
            IResponseProvider<SpinResponse> responseProvider,
            Slot311ProgressiveIndicatorCounter indicatorCounter,
            Slot311ProgressiveCalculatorWrapper calculatorWrapper,
            Slot311ProgressiveProvider progressiveProvider
        )
        {
            _responseProvider = responseProvider;
            _indicatorCounter = indicatorCounter;
            _calculatorWrapper = calculatorWrapper;
            _progressiveProvider = progressiveProvider;
        }

        public void SetProgress(Slot237ProgressData data)
        {
            //Get progress
            var currentProgress = _progressiveProvider.Current.currentProgress;
            var currentPoint = _calculatorWrapper.GetCurrentPoint(currentProgress);

            //When bonus start
            if (currentPoint == -1)
            {
                // The current progress gives no usable point here, so the size comes from the
                // point reached on the previous response.
                var prevProgress = _progressiveProvider.Previous.currentProgress;

                var prevPoint = _calculatorWrapper.GetCurrentPoint(prevProgress);
                var prevSize = _calculatorWrapper.GetSizeByPoint(prevPoint);
                
                _indicatorCounter.SetMaximum(prevSize);
                // Setting current equal to maximum shows the counter as full. For example, if the
                // previous point's size is 10, the counter reads 10 of 10.
                _indicatorCounter.SetCurrent(prevSize);
            }
        }

        public System.Threading.Tasks.Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            SetProgress(data);
            
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
