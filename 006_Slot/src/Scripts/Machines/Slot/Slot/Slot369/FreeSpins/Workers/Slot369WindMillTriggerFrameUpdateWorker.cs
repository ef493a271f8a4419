/*
 * Worker step that shows the windmill trigger state and completes when the controller's task
 * completes.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Controller;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Workers
{
    public class Slot369WindMillTriggerFrameUpdateWorker : IWorker
    {
        private ISlot369WindMillController _windMillIconController;

        public Slot369WindMillTriggerFrameUpdateWorker(ISlot369WindMillController windMillIconController)
        {
            _windMillIconController = windMillIconController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The token is passed to the controller so that cancelling stops the display.
            return _windMillIconController.ShowTriggerStateAsync(token);
        }
    }
}
