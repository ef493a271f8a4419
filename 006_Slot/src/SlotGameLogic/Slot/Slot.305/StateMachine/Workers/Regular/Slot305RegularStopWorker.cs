/*
 * Worker that hands the regular stop to Slot305RegularStopController, passing the cancellation
 * token through and returning the controller's task unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot305.StateMachine.Workers.Regular
{
    internal class Slot305RegularStopWorker : IWorker
    {
        private readonly Slot305RegularStopController _stopController;

        public Slot305RegularStopWorker(Slot305RegularStopController stopController)
        {
            _stopController = stopController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _stopController.StopSlotAsync(token);
        }
    }
}
