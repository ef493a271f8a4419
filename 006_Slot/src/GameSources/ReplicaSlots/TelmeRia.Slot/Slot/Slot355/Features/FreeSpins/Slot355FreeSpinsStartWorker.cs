/*
 * Runs the free-spin start sequence in a fixed order. The start popup is awaited first, then
 * hidden icons are shown, sticky icons are added and awaited, and finally a pause of
 * DelayBeforeFsStart is awaited.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot355.Features.StickyIcons;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot355.Features.FreeSpins
{
    public class Slot355FreeSpinsStartWorker : IWorker
    {
        private const int DelayBeforeFsStart = 1000;

        private readonly IFreeSpinStartPopupController _fsStartPopupController;
        private readonly Slot355StickyIconsController _stickyIconsController;

        public Slot355FreeSpinsStartWorker(IFreeSpinStartPopupController fsStartPopupController, Slot355StickyIconsController stickyIconsController)
        {
            _fsStartPopupController = fsStartPopupController;
            _stickyIconsController = stickyIconsController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            await _fsStartPopupController.ShowPopupAsync(token);
            // The hidden icons are shown only after the popup has closed and before the sticky
            // icons are added.
            _stickyIconsController.ShowHiddenIcons();
            await _stickyIconsController.AddStickyIconsAsync(token);
            await GameTimer.Wait(DelayBeforeFsStart, token: token);
        }
    }
}
