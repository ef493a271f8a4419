/*
 * Prepares the walking icons for a free spin: existing icons go to idle, then icon creation is
 * requested. Creation does nothing when icons already exist.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins.Workers
{
    public class Slot348FreeSpinsWorker : IWorker
    {
        private readonly Slot348WalkingIconsController _walkingIconsController;

        public Slot348FreeSpinsWorker(Slot348WalkingIconsController walkingIconsController)
        {
            _walkingIconsController = walkingIconsController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Only icons already in the list are set to idle here. Newly created icons are set to
            // idle inside CreateIconsAsync.
            _walkingIconsController.ToIdle();
            return _walkingIconsController.CreateIconsAsync(token);
        }
    }
}
