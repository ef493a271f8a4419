/*
 * Opens the respins info popup under a single condition. The global progress value must equal
 * ProgressTop and the response must report no free spins. Otherwise the worker does nothing, and
 * the returned task completes at once.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot287.Config;
using Monosyne;
using Slots.Common.BlockingAction;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot287.Workers {
    internal class Slot287ShowInfoPopupWorker : IWorker {
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly Slot287CommonConfig _commonConfig;

        public Slot287ShowInfoPopupWorker(
            IMachineOpenPopupManager popupManager,
            IResponseProvider<SpinResponse> spinResponse, 
            Slot287CommonConfig commonConfig) {

            _spinResponse = spinResponse;
            _commonConfig = commonConfig;
            _popupManager = popupManager;
        }

        public async Task DoWorkAsync(CancellationToken token) {
            // This check uses ProgressTop, while the bet provider and end frame worker compare
            // against ProgressMaxSize.
            if(_spinResponse.Current.GetProgressValue(_commonConfig.GlobalProgressId) == _commonConfig.ProgressTop &&
                _spinResponse.Current.TotalFreeSpins == 0) {
                // The popup gets an empty info dto and the token, and is opened with the Win
                // command type, the flag set to true and a Scenario source; the worker waits for
                // it to finish.
                await _popupManager.OpenPopupAsync<
                    ReSpinsInfoPopupController, InfoReSpinDto, Unit>(
                    new InfoReSpinDto(),
                    token,
                    BlockingActionCommandType.Win,
                    true, 
                    BlockingActionSource.Scenario);
            }
        }
    }
}
