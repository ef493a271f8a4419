using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic.Workers
{
    /// <summary>
    /// Starts the free spins (the controller's BeginFreeSpinsAsync) as a worker of the state machine.
    /// </summary>
    internal class BeginFreeSpinsWorker : IWorker
    {
        private readonly IFreeSpinsController _freeSpinsController;

        public BeginFreeSpinsWorker(IFreeSpinsController freeSpinsController)
        {
            _freeSpinsController = freeSpinsController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _freeSpinsController.BeginFreeSpinsAsync(token);
        }
    }
}
