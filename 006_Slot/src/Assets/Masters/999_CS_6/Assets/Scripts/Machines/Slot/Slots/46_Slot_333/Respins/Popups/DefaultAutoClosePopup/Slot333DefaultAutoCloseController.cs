/*
 * Opens an auto-closing respin popup of type T through the machine popup manager, passing no data
 * and expecting no result. The generic popup controller below does the creating, showing and
 * closing.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Popups.DefaultAutoClosePopup
{
    public class Slot333DefaultAutoCloseController<T> where T : Slot333DefaultAutoClosePopup
    {
        private readonly IMachineOpenPopupManager _popupManager;

        public Slot333DefaultAutoCloseController(IMachineOpenPopupManager popupManager)
        {
            _popupManager = popupManager;
        }
        
        public Task ShowPopupAsync(CancellationToken token)
        {
            // Unit.Nothing is the empty payload. The open is requested as a blockable command with
            // isInstant set to true.
            return _popupManager
                .OpenPopupAsync < Slot333DefaultAutoClosePopupController<T>, Unit, Unit >(Unit.Nothing, token, 
                    BlockingActionCommandType.Blockable, isInstant: true);
        }
    }
}
