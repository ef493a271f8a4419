using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic.Workers
{
    /// <summary>
    /// Adds the retriggered free spins (the controller's RetriggerFreeSpinsAsync) as a worker of the state machine.
    /// </summary>
    internal class FreeSpinsRetriggerWorker : IWorker
    {
        private readonly IFreeSpinsController _freeSpinsController;

        public FreeSpinsRetriggerWorker(IFreeSpinsController freeSpinsController)
        {
            _freeSpinsController = freeSpinsController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _freeSpinsController.RetriggerFreeSpinsAsync(token);
        }
    }
}
