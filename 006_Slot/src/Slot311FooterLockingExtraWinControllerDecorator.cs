/*
 * Wraps an extra-win controller so the footer is switched to busy-stop while the extra win is
 * processed and back to idle-spin afterwards. Both switches are skipped when the footer has no
 * SlotFooter.
 */
using TelmeRia.Shared.Popups.ExtraWin.Controllers;
using TelmeRia.Slot.Footer;
using TelmeRia.Core.ReelNetAPI;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot311.ExtraWin
{
    public class Slot311FooterLockingExtraWinControllerDecorator : IExtraWinController
    {
        private readonly IExtraWinController _extraWinController;
        private readonly ISpinStopFooter _spinStopFooter;

        public Slot311FooterLockingExtraWinControllerDecorator(IExtraWinController extraWinController,
            ISpinStopFooter spinStopFooter)
        {
            _extraWinController = extraWinController;
            _spinStopFooter = spinStopFooter;
        }
        
        public async Task ProcessExtraWinAsync(ExtraWinType winType, CancellationToken token)
        {
            if(_spinStopFooter.SlotFooter != null)
                _spinStopFooter.ToBusyStop();
            
            // The finally block restores idle-spin even when the wrapped call throws or is
            // cancelled through the token, so a failure does not leave the footer in busy-stop.
            try
            {
                await _extraWinController.ProcessExtraWinAsync(winType, token);
            }
            finally
            {
                // SlotFooter is checked again instead of reusing the first check, so the result
                // reflects the footer as it is after the await.
                if(_spinStopFooter.SlotFooter != null)
                    _spinStopFooter.ToIdleSpin();
            }
        }
    }
}
