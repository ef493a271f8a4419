/*
 * Opens the progressive popup with its bonus when the current progress maps to point -1, the same
 * test the bonus state update uses. Only the async entry does anything; SetProgress is empty. The
 * launcher's task is returned directly, so whoever awaits this step waits until the popup flow
 * completes.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot311.Progressive.StatePopup;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Progress
{
    //Out from bonus
    public class Slot311PuzzlePopupWithBonusProgress : IProgress<Slot237ProgressData>
    {
        private readonly Slot311ProgressivePopupLauncher _progressivePopupLauncher;
        private readonly Slot311ProgressiveProvider _progressiveProvider;
        private readonly Slot311ProgressiveCalculatorWrapper _calculatorWrapper;


        public Slot311PuzzlePopupWithBonusProgress(
            Slot311ProgressivePopupLauncher progressivePopupLauncher,
            Slot311ProgressiveProvider progressiveProvider,
            Slot311ProgressiveCalculatorWrapper calculatorWrapper
        )
        {
            _progressivePopupLauncher = progressivePopupLauncher;
            _progressiveProvider = progressiveProvider;
            _calculatorWrapper = calculatorWrapper;
        }

        public void SetProgress(Slot237ProgressData data) {}

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            //Get progress
            var currentProgress = _progressiveProvider.Current.currentProgress;
            var currentPoint = _calculatorWrapper.GetCurrentPoint(currentProgress);

            //When bonus end
            if (currentPoint == -1)
            {
                // Returning the launcher's task lets the token reach the popup flow, and the
                // caller awaits it without wrapping.
                return _progressivePopupLauncher.OpenPopupWithBonusAsync(token);
            }

            return Task.CompletedTask;
        }
    }
}
