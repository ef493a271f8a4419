/*
 * Activates the progressive indicator whenever the current progress is above the previous
 * progress. The work runs only in the async entry, which finishes synchronously. SetProgress is a
 * no-op.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot311.Progressive.Indicator;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Progress
{
    //Out from bonus
    public class Slot311IndicatorAnimationProgress : IProgress<Slot237ProgressData>
    {
        private readonly Slot311ProgressiveIndicator _progressiveIndicator;
        private readonly Slot311ProgressiveProvider _progressiveProvider;

        public Slot311IndicatorAnimationProgress(
            Slot311ProgressiveIndicator progressiveIndicator,
            Slot311ProgressiveProvider progressiveProvider
        )
        {
            _progressiveIndicator = progressiveIndicator;
            _progressiveProvider = progressiveProvider;
        }

        public void SetProgress(Slot237ProgressData data) {}

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            var currentProgress = _progressiveProvider.Current.currentProgress;
            var prevProgress = _progressiveProvider.Previous.currentProgress;
            
            // Progress that stays equal or goes lower leaves the indicator alone. For example,
            // previous 4 and current 6 give a difference of 2, so Activate runs. Previous 6 and
            // current 0 do not.
            if (currentProgress - prevProgress > 0)
            {
                _progressiveIndicator.Activate();
            }
            
            return Task.CompletedTask;
        }
    }
}
