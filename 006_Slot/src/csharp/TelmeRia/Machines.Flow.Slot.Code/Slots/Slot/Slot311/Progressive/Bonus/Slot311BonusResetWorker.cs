/*
 * Resets the progressive state after a bonus and shows the progressive popup as one worker step.
 * If a footer exists, it is put into its busy spin state. The regular progress is then cleared by
 * passing null, and the popup is opened and awaited with the worker's token. Finally the footer is
 * returned to idle. Both footer calls are skipped when SlotFooter is null.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot311.Progressive.Progress;
using TelmeRia.Slot.Slot.Slot311.Progressive.StatePopup;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Bonus
{
    public class Slot311BonusResetWorker : IWorker
    {
        private readonly Slot311ProgressivePopupLauncher _progressivePopupLauncher;
        private readonly Slot311RegularStateUpdateProgress _regularStateUpdateProgress;
        private readonly ISpinStopFooter _spinStopFooter;

        public Slot311BonusResetWorker(
            Slot311ProgressivePopupLauncher progressivePopupLauncher,
            Slot311RegularStateUpdateProgress regularStateUpdateProgress,
            ISpinStopFooter spinStopFooter
        )
        {
            _progressivePopupLauncher = progressivePopupLauncher;
            _regularStateUpdateProgress = regularStateUpdateProgress;
            _spinStopFooter = spinStopFooter;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            if (_spinStopFooter.SlotFooter != null)
            {
                _spinStopFooter.ToBusySpin();
            }
            
            // Progress is cleared before the popup is awaited, so the reset is already in place
            // while the popup is open.
            _regularStateUpdateProgress.SetProgress(null);
            await _progressivePopupLauncher.OpenPopupAsync(token);

            if (_spinStopFooter.SlotFooter != null)
            {
                _spinStopFooter.ToIdleSpin();
            }
        }
    }
}
