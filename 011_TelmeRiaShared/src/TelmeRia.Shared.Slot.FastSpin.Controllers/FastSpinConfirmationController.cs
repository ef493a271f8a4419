/*
 * Decides whether the user has agreed to fast spin, and opens the confirmation popup only when no
 * earlier yes is stored. The answer is kept in shared slot storage under
 * "ConfirmationPopupResult", which FastSpinConfirmationPopupController writes.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.SharedServices;
using Slots.Common.BlockingAction;

namespace TelmeRia.Shared.Slot.FastSpin.Controllers
{
    public class FastSpinConfirmationController
    {
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly ISlotSharedDataStorage _slotSharedDataStorage;

        public FastSpinConfirmationController(
            IMachineOpenPopupManager machineOpenPopupManager, 
            ISlotSharedDataStorage slotSharedDataStorage)
        {
            _machineOpenPopupManager = machineOpenPopupManager;
            _slotSharedDataStorage = slotSharedDataStorage;
        }

        public Task<bool> ConfirmAsync(CancellationToken token)
        {
            // Only a stored true skips the popup. A stored false or a missing key opens it again.
            if (_slotSharedDataStorage.ContainsTag("ConfirmationPopupResult") && _slotSharedDataStorage.Get<bool>("ConfirmationPopupResult"))
            {
                return Task.FromResult(true);
            }
            
            // The popup's bool result is passed through unchanged. The token lets the caller
            // cancel while waiting.
            return _machineOpenPopupManager.OpenPopupAsync<FastSpinConfirmationPopupController, Monosyne.Unit, bool>(
                Monosyne.Unit.Nothing,
                token,
                BlockingActionCommandType.FastSpinConfirmationPopup,
                true,
                BlockingActionSource.Machine);
        }
    }
}
