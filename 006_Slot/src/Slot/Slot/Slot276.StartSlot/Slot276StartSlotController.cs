/*
 * Opens the Slot276 start popup through the machine popup manager as a start-slot blocking action
 * from the machine source.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.StartSlot;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot276.StartSlot
{
    public class Slot276StartSlotController : IStartSlotPopupController
    {
        private readonly IMachineOpenPopupManager _popupManager;

        public Slot276StartSlotController(IMachineOpenPopupManager popupManager)
        {
            _popupManager = popupManager;
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            // Unit.Nothing is the empty input. The popup manager's task is returned directly to
            // the caller.
            return _popupManager.OpenPopupAsync<Slot276StartSlotPopupController, Unit, Unit>(Unit.Nothing, token, 
                BlockingActionCommandType.StartSlotPopup, true, BlockingActionSource.Machine);
        }
    }
}
