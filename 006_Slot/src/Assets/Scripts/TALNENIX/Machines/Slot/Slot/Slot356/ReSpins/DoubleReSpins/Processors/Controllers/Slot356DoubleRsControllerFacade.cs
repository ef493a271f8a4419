/*
 * Starts a double re-spin step by running the sticky icon setup and the bonus reel start spin
 * together, and completes when both have finished.
 */
using System.Threading;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Processors.Controllers
{
    public class Slot356DoubleRsControllerFacade : ISlot356DoubleRsControllerFacade
    {
        private readonly Actions.Bonus.Slot356DoubleRsBonusReelStartActionController _bonusReelStartActionController;
        private readonly Slot356StickyIconsController _stickyIconsController;

        public Slot356DoubleRsControllerFacade(Actions.Bonus.Slot356DoubleRsBonusReelStartActionController bonusReelStartActionController,
                                               Slot356StickyIconsController stickyIconsController)
        {
            _bonusReelStartActionController = bonusReelStartActionController;
            _stickyIconsController = stickyIconsController;
        }

        public System.Threading.Tasks.Task ExecuteAsync(CancellationToken token)
        {
            // Both operations start before either is awaited, so they run at the same time.
            // WhenAll waits for both and faults if either one faults.
            var stickAndSetUpTask = _stickyIconsController.StickAndSetUpIconsAsync(token).WithCancellation(token);
            var spinTask = _bonusReelStartActionController.SpinAsync(token).WithCancellation(token);

            return System.Threading.Tasks.Task.WhenAll(stickAndSetUpTask, spinTask);
        }
    }
}
