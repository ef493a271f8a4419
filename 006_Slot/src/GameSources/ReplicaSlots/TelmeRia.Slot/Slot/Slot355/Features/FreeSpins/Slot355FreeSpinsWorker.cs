/*
 * On each free spin, tells the sticky icons controller to show its hidden icons; the work runs
 * synchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot355.Features.StickyIcons;

namespace TelmeRia.Slot.Slot.Slot355.Features.FreeSpins
{
    public class Slot355FreeSpinsWorker : IWorker
    {
        private readonly Slot355StickyIconsController _stickyIconsController;

        public Slot355FreeSpinsWorker(Slot355StickyIconsController stickyIconsController) => _stickyIconsController = stickyIconsController;

        public Task DoWorkAsync(CancellationToken token)
        {
            _stickyIconsController.ShowHiddenIcons();
            // Nothing is awaited, so an already completed task is returned.
            return Task.CompletedTask;
        }
    }
}
