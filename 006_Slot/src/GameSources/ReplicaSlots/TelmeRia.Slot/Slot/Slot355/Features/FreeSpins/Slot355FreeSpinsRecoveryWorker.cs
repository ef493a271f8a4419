/*
 * Restores the free-spin scene when free spins are resumed. It switches the background, awaits the
 * restoring of the sticky icons, then waits DelayBeforeFsStart before free spins continue.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot355.Features.Background;
using TelmeRia.Slot.Slot.Slot355.Features.StickyIcons;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot355.Features.FreeSpins
{
    public class Slot355FreeSpinsRecoveryWorker : IWorker
    {
        private const int DelayBeforeFsStart = 1000;

        private readonly Slot355StickyIconsController _stickyIconsController;
        private readonly Slot355BackgroundController _backgroundController;
        
        public Slot355FreeSpinsRecoveryWorker(Slot355StickyIconsController stickyIconsController, Slot355BackgroundController backgroundController)
        {
            _stickyIconsController = stickyIconsController;
            _backgroundController = backgroundController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _backgroundController.ShowFreeSpinBackground(false);
            // The sticky icons are restored before the delay begins, so the pause counts from a
            // fully restored reel view.
            await _stickyIconsController.RestoreStickyIconsAsync(token);
            await GameTimer.Wait(DelayBeforeFsStart, token: token);
        }
    }
}
