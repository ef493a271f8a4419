/*
 * Wraps another free-spins end popup controller so that the spin-stop footer gets ToBusyStop
 * before the wrapped popup is shown. The wrapped controller's task and the cancellation token pass
 * through unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Slot.Footer;
namespace TelmeRia.Slot.Slot.Slot311.FreeSpins
{
    public class Slot311FreeSpinsEndControllerFooterLockDecorator : IFreeSpinEndPopupController
    {        
        private readonly ISpinStopFooter _spinStopFooter;
        private readonly IFreeSpinEndPopupController     _decoreeController;

        public Slot311FreeSpinsEndControllerFooterLockDecorator(ISpinStopFooter spinStopFooter,
            IFreeSpinEndPopupController decoreeController)
        {
            _spinStopFooter = spinStopFooter;
            _decoreeController = decoreeController;
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            // The footer call is skipped when no SlotFooter is attached, and the popup still opens
            // either way.
            if (_spinStopFooter.SlotFooter != null) _spinStopFooter.ToBusyStop();
            
            return _decoreeController.ShowPopupAsync(token);
        }
    }
}
