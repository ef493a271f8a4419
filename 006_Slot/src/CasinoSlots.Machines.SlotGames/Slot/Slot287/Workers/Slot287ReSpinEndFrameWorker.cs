/*
 * Restores the regular display after respins. It sets the frame and jackpot controller to their
 * regular modes and writes the progress value back to the panel. The panel then goes into base
 * game mode when the response has no free spins, or free spins mode when it does. Everything runs
 * synchronously and the returned task is already complete.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot287.Config;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot287.Jackpot;
using TelmeRia.Slot.Slot.Slot287.Progress;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot287.Workers {
    internal class Slot287ReSpinEndFrameWorker : IWorker {
        private readonly Slot287JackpotController _jackpotController;
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly Slot287ProgressPanelController _progressPanel;
        private readonly Slot287CommonConfig _commonConfig;
        private readonly Slot287FrameController _frame;

        public Slot287ReSpinEndFrameWorker(
            IResponseProvider<SpinResponse> spinResponse,
            Slot287JackpotController jackpotController,
            Slot287FrameController frame,
            Slot287CommonConfig commonConfig,
            Slot287ProgressPanelController progressPanel) {

            _jackpotController = jackpotController;
            _progressPanel = progressPanel;
            _spinResponse = spinResponse;
            _commonConfig = commonConfig;
            _frame = frame;
        }

        /// <summary>
        /// Reads the global progress id from whichever spin response is current at each access.
        /// </summary>
        private int CurrentProgress => 
            _spinResponse.Current.GetProgressValue(_commonConfig.GlobalProgressId);

        public Task DoWorkAsync(CancellationToken token) {
            _frame.SetRegularMode();
            _jackpotController.SetRegularSpinsMode();
            // A full progress bar is shown as empty again, for example a value equal to
            // ProgressMaxSize becomes 0, while a value of 3 below the maximum stays 3.
            var progress = 
                CurrentProgress == _commonConfig.ProgressMaxSize ? 0 : CurrentProgress;
            _progressPanel.SetProgress(progress);
            // The mode is chosen from TotalFreeSpins, not from the free spins list that other
            // workers check.
            if (_spinResponse.Current.TotalFreeSpins == 0) {
                _progressPanel.SetBaseGameMode();
            } else {
                _progressPanel.SetFreeSpinsMode();
            }

            return Task.CompletedTask;
        }
    }
}
