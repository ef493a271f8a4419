/*
 * Worker step that hands the end of free spins to the controller, which switches the reels back to
 * regular and returns the counter to its default state.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot286.FreeSpins
{
    public class Slot286EndFreeSpinsWorker : IWorker
    {
        private readonly Slot286FreeSpinsController _freeSpinsController;

        public Slot286EndFreeSpinsWorker(Slot286FreeSpinsController freeSpinsController)
        {
            _freeSpinsController = freeSpinsController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _freeSpinsController.EndFreeSpinsAsync(token);
        }
    }
}
