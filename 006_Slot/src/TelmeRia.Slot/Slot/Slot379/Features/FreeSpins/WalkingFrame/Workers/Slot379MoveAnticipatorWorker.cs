/*
 * Worker that, on each run, hands off to the walking icons controller to move the anticipator
 * after the reels stop.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot379.Features.Anticipator;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.WalkingFrame.Workers
{
    public class Slot379MoveAnticipatorWorker : IWorker
    {
        private readonly ISlot379WalkingIconsController _walkingIconsController;

        public Slot379MoveAnticipatorWorker(ISlot379WalkingIconsController walkingIconsController)
        {
            _walkingIconsController = walkingIconsController;
        }

        /// <summary>
        /// Returns the controller's task without awaiting it, so cancellation and errors reach
        /// whoever runs the worker.
        /// </summary>
        public Task DoWorkAsync(CancellationToken token)
        {
            return _walkingIconsController.MoveIconsOnSpinStopAsync(token);
        }
    }
}
