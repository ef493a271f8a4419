/*
 * Adapts the re-spins controller to the worker interface: running this worker runs the
 * controller's main processing step by returning its ProcessAsync task with the caller's token.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot280.ReSpins.Controller;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot280.StateMachine.Workers.ReSpins
{
    internal class Slot280RespinProcessWorker : IWorker
    {
        private readonly ISlot280ReSpinsController _reSpinsController;

        public Slot280RespinProcessWorker(ISlot280ReSpinsController reSpinsController)
        {
            _reSpinsController = reSpinsController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _reSpinsController.ProcessAsync(token);
        }
    }
}
