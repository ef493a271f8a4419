/*
 * Worker step that swaps the reel icons for the initial reels through the re-spin icons
 * controller.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot369.Features.Bonus.Respin.Icons;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Workers
{
    public class Slot369InitialFakeReelsWorker : IWorker
    {
        private readonly Slot369ReSpinReelsIconsController _iconsController;

        public Slot369InitialFakeReelsWorker(Slot369ReSpinReelsIconsController iconsController)
        {
            _iconsController = iconsController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The swap is synchronous, so the worker returns an already completed task.
            _iconsController.ReplaceWithInitialReels();
            return Task.CompletedTask;
        }
    }
}
