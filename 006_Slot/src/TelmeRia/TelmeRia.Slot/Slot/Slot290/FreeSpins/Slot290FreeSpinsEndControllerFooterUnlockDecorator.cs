/*
 * Wraps a free-spins end popup controller. Once the wrapped popup's task has completed, the
 * spin/stop footer is returned to its idle-spin state.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot290.FreeSpins
{
    public class Slot290FreeSpinsEndControllerFooterUnlockDecorator : IFreeSpinEndPopupController
    {
        private readonly ISpinStopFooter _spinStopFooter;
        private readonly IFreeSpinEndPopupController _decoreeController;

        public Slot290FreeSpinsEndControllerFooterUnlockDecorator(ISpinStopFooter spinStopFooter,
            IFreeSpinEndPopupController decoreeController)
        {
            _spinStopFooter = spinStopFooter;
            _decoreeController = decoreeController;
        }

        public async Task ShowPopupAsync(CancellationToken token)
        {
            await _decoreeController.ShowPopupAsync(token);
            // If the wrapped task throws or is cancelled, the await rethrows and the footer is
            // left as it was. The footer call is skipped when SlotFooter is null.
            if (_spinStopFooter.SlotFooter != null) _spinStopFooter.ToIdleSpin();
        }
    }
}
