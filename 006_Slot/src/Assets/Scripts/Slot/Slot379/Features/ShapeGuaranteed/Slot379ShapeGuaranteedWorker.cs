/*
 * Runs as a worker step. When the current spin response flags ShapeGuaranteed and reports at least
 * one free spin, it opens the shape-guaranteed popup through the popup manager. Once that call
 * returns, it plays the extra-spins-won effect on the free-spins indicator; otherwise it does
 * nothing.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot379.Model;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot379.Features.ShapeGuaranteed
{
    public class Slot379ShapeGuaranteedWorker : IWorker
    {
        private readonly IResponseProvider<Slot379MaasSpinModel> _responseProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly ICustomFreeSpinsIndicatorController _freeSpinsIndicatorController;

        public Slot379ShapeGuaranteedWorker(IResponseProvider<Slot379MaasSpinModel> responseProvider,
                                            IMachineOpenPopupManager machineOpenPopupManager,
                                            ICustomFreeSpinsIndicatorController freeSpinsIndicatorController)
        {
            _responseProvider = responseProvider;
            _machineOpenPopupManager = machineOpenPopupManager;
            _freeSpinsIndicatorController = freeSpinsIndicatorController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // A null Current makes the null-conditional comparison false. A TotalFreeSpinCount of
            // 0 or below also skips the popup.
            if (_responseProvider.Current?.ShapeGuaranteed == true
                && _responseProvider.Current.TotalFreeSpinCount > 0)
            {
                await _machineOpenPopupManager.OpenPopupAsync<Slot379ShapeGuaranteedController, Unit, Unit>(
                    Unit.Nothing,
                    token, BlockingActionCommandType.SHOW_FREESPIN_WIN);
                // Reached only after the popup call completes; if that call throws, the indicator
                // effect does not play.
                _freeSpinsIndicatorController.PlayExtraSpinsWon();
            }
        }
    }
}
