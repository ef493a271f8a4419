/*
 * Ends free spins: it tears down the sticky icon objects, switches back to the regular background,
 * then shows the free-spins end popup and returns that popup's task.
 */
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot355.Features.Background;
using TelmeRia.Slot.Slot.Slot355.Features.StickyIcons;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot355.Features.FreeSpins
{
    public class Slot355FreeSpinsEndWorker : IWorker
    {
        private readonly IFreeSpinEndPopupController _fsController;
        private readonly Slot355StickyIconsController _stickyIconsController;
        private readonly Slot355BackgroundController _backgroundController;

        public Slot355FreeSpinsEndWorker(
            IFreeSpinEndPopupController fsController, 
            Slot355StickyIconsController stickyIconsController, 
            Slot355BackgroundController backgroundController)
        {
            _fsController = fsController;
            _stickyIconsController = stickyIconsController;
            _backgroundController = backgroundController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Both cleanup calls run synchronously before the popup is requested, so the board is
            // already back in base-game form behind it.
            _stickyIconsController.DisposeStickyObjects();
            _backgroundController.ShowRegularBackground();
            return _fsController.ShowPopupAsync(token);
        }
    }
}
