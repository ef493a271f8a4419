/*
 * Updates the progress panel as respins begin. It sets the panel's average bet from the bet
 * provider's average total bet, rounded down. When the response has no free spins, it animates the
 * panel to the current global progress value and waits for that. In every case it then puts the
 * panel into respins mode.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot287.Config;
using TelmeRia.Slot.Slot.Slot287.ReSpins;
using TelmeRia.Slot.Slot.Slot287.Progress;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot287.Workers {
    internal class Slot287UpdateProgressWorker : IWorker {
        private readonly Slot287ProgressPanelController _progressPanel;
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly Slot287CommonConfig _commonConfig;
        private readonly Slot287BetProvider _betProvider;
        
        public Slot287UpdateProgressWorker(
            Slot287ProgressPanelController progressPanel,
            IResponseProvider<SpinResponse> spinResponse,
            Slot287BetProvider betProvider,
            Slot287CommonConfig commonConfig) {

            _progressPanel = progressPanel;
            _spinResponse = spinResponse;
            _commonConfig = commonConfig;
            _betProvider = betProvider;
        }

        private int CurrentProgress => 
            _spinResponse.Current.GetProgressValue(_commonConfig.GlobalProgressId);

        public async Task DoWorkAsync(CancellationToken token) {
            // Math.Floor drops the fraction, for example an average total bet of 12.7 is shown as
            // 12.
            _progressPanel.SetAverageBet(Math.Floor(_betProvider.GetAverageTotalBet()));
            // During free spins the progress animation is skipped entirely.
            if (_spinResponse.Current.TotalFreeSpins == 0) {
                await _progressPanel.ShowProgressAsync(
                    CurrentProgress,
                    token);
            }
            // This runs after the animation completes, or immediately when it was skipped.
            _progressPanel.SetReSpinsMode();
        }
    }
}
