/*
 * Worker step that, when a free-spins spin awards extra spins, opens the retrigger popup through
 * the popup manager and then plays the extra-spins-won effect on the free-spins indicator. The
 * popup controller type and the blocking action type are passed together to the manager.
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

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.ReTrigger
{
    public class Slot379FreeSpinsReTriggerWorker : IWorker
    {
        private readonly IResponseProvider<Slot379MaasSpinModel> _responseProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly ICustomFreeSpinsIndicatorController _freeSpinsIndicatorController;
        
        public Slot379FreeSpinsReTriggerWorker(
            IResponseProvider<Slot379MaasSpinModel> responseProvider,
            IMachineOpenPopupManager machineOpenPopupManager,
            ICustomFreeSpinsIndicatorController freeSpinsIndicatorController)
        {
            _responseProvider = responseProvider;
            _machineOpenPopupManager = machineOpenPopupManager;
            _freeSpinsIndicatorController = freeSpinsIndicatorController;
        }
        
        #region IWorker implementation

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Both counts must be above zero; a missing current response or missing
            // ExtraSpinsOnPosition makes the lifted comparison false, so no popup is shown.
            if (_responseProvider.Current?.ExtraSpinsOnPosition?.ExtraSpins > 0 &&
                _responseProvider.Current.TotalFreeSpinCount > 0)
            {
                // The popup is opened as a blocking action of its own type; the indicator effect
                // plays only after this await finishes.
                await _machineOpenPopupManager.OpenPopupAsync<Slot379FreeSpinsReTriggerPopupController,Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.Slot379FreeSpinsReTriggerPopup);
                _freeSpinsIndicatorController.PlayExtraSpinsWon();
            }
        }
        
        #endregion
    }
}
