/*
 * Worker step that starts the wheel rotating and completes at once, without waiting for the
 * rotation.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot369.Wheel.Wheel;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Workers
{
    public class Slot369WheelStartWorker : IWorker
    {
        private readonly Slot369WheelControllerFacade _wheelController;

        public Slot369WheelStartWorker(Slot369WheelControllerFacade wheelController)
        {
            _wheelController = wheelController;
        }


        public Task DoWorkAsync(CancellationToken token)
        {
            // The call is made synchronously, and the worker returns an already completed task.
            _wheelController.StartRotating();
            return Task.CompletedTask;
        }
    }
}
