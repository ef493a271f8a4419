using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic.Workers
{
    /// <summary>
    /// Ends the free spins (the controller's EndFreeSpinsAsync) as a worker of the state machine.
    /// </summary>
    internal class EndFreeSpinsWorker : IWorker
    {
        private readonly IFreeSpinsController _freeSpinsController;

        public EndFreeSpinsWorker(IFreeSpinsController freeSpinsController)
        {
            _freeSpinsController = freeSpinsController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _freeSpinsController.EndFreeSpinsAsync(token);
        }
    }
}
