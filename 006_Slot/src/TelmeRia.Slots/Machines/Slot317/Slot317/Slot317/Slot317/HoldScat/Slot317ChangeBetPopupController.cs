/*
 * Opens the shared change-bet popup from the machine, passing no input, and returns the bool it
 * resolves to. The hold-scat feature component treats a true result as confirmation. The call uses
 * the lobby-move blocking command type and can be cancelled through the supplied token.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using TelmeRia.Shared.Popups;
using TelmeRia.Slot.Slot.Slot211.ChangeBet;
using Slots.Common.BlockingAction;


namespace TelmeRia.Slot.Slot.Slot317.HoldScat {
    
    internal class Slot317ChangeBetPopupController : ISlot317ChangeBetPopupController {
        
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        
        public Slot317ChangeBetPopupController(IMachineOpenPopupManager machineOpenPopupManager) {
            this._machineOpenPopupManager = machineOpenPopupManager;
        }
        
        public Task<bool> ShowBetChangePopupAsync(CancellationToken token) {
            return _machineOpenPopupManager.OpenPopupAsync<ChangeBetPopupController, Unit, bool>(Unit.Nothing, token, BlockingActionCommandType.LobbyMoveUsage, true, BlockingActionSource.Machine);
        }
    }
}
