/*
 * Wraps a free-spins start popup controller. It switches the spin/stop footer to busy-stop before
 * the wrapped popup is shown and back to idle-spin after the popup's task completes.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot290.FreeSpins
{
    public class Slot290FreeSpinsStartPopupControllerFooterLockerDecorator : IFreeSpinStartPopupController
    {
        private readonly ISpinStopFooter _spinStopFooter;
        private readonly IFreeSpinStartPopupController _decoreePopupController;

        public Slot290FreeSpinsStartPopupControllerFooterLockerDecorator(ISpinStopFooter spinStopFooter,
            IFreeSpinStartPopupController decoreePopupController)
        {
            _spinStopFooter = spinStopFooter;
            _decoreePopupController = decoreePopupController;
        }

        public async Task ShowPopupAsync(CancellationToken token)
        {
            // Both footer calls are skipped when SlotFooter is null. If the wrapped task throws or
            // is cancelled, the idle-spin call after it is not reached.
            if (_spinStopFooter.SlotFooter != null) _spinStopFooter.ToBusyStop();
            await _decoreePopupController.ShowPopupAsync(token);
            if (_spinStopFooter.SlotFooter != null) _spinStopFooter.ToIdleSpin();
        }
    }
}
