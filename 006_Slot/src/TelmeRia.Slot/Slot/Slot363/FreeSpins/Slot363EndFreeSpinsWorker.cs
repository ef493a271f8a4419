/*
 * Ends free spins by passing the token to the controller's EndFreeSpinsAsync and returning its
 * task, so the worker completes only when that switch back completes.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot363.FreeSpins
{
    public class Slot363EndFreeSpinsWorker : IWorker
    {
        private readonly Slot363FreeSpinsController _freeSpinsController;

        public Slot363EndFreeSpinsWorker(Slot363FreeSpinsController freeSpinsController)
        {
            _freeSpinsController = freeSpinsController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _freeSpinsController.EndFreeSpinsAsync(token);
        }
    }
}
