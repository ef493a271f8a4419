using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic.Workers
{
    /// <summary>
    /// Brings back free spins that were running when the game was left (the controller's RecoveryFreeSpinsAsync) as a worker of the state machine.
    /// </summary>
    internal class FreeSpinsRecoveryWorker : IWorker
    {
        private readonly IFreeSpinsController _freeSpinsController;

        public FreeSpinsRecoveryWorker(IFreeSpinsController freeSpinsController)
        {
            _freeSpinsController = freeSpinsController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _freeSpinsController.RecoveryFreeSpinsAsync(token);
        }
    }
}
