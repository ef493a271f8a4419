/*
 * Worker step that returns the multiplier badge to its default state without any condition check
 * and completes synchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot286.FreeSpins
{
    public class Slot286HideMultiplierBadgeWorker : IWorker
    {
        private readonly Slot286MultiplierBadgeController _multiplierController;

        public Slot286HideMultiplierBadgeWorker(Slot286MultiplierBadgeController multiplierController)
        {
            _multiplierController = multiplierController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Hiding a badge that was never shown still posts the "default" event.
            _multiplierController.HideBadge();
            return Task.CompletedTask;
        }
    }
}
