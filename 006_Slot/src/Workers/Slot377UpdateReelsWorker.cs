/*
 * Asks the spin reel state controller to update the reels as one synchronous worker step, then
 * returns an already completed task so the worker pipeline continues straight away.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot377.Features;

namespace TelmeRia.Slot.Slot.Slot377.Workers
{
    public class Slot377UpdateReelsWorker : IWorker
    {
        private readonly Slot377SpinReelStateController _spinReelStateController;

        public Slot377UpdateReelsWorker(Slot377SpinReelStateController spinReelStateController)
        {
            _spinReelStateController = spinReelStateController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _spinReelStateController.UpdateReels();
            return Task.CompletedTask;
        }
    }
}
