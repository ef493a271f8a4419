/*
 * Adapts the regular Slot280 stop to the IWorker interface by returning the stop controller's
 * StopSlotAsync task for the given cancellation token.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot280.StateMachine.Workers.Regular
{
    internal class Slot280RegularStopWorker : IWorker
    {
        private readonly Slot280RegularStopController _stopController;

        public Slot280RegularStopWorker(Slot280RegularStopController stopController)
        {
            _stopController = stopController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _stopController.StopSlotAsync(token);
        }
    }
}
