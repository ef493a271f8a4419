/*
 * Cancellable awaitable free-spins steps: start, end, restore, and showing a new free-spins line.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot275.FreeSpins
{
    public interface ISlot275FreeSpinController
    {
        Task StartFreeSpinsAsync(CancellationToken token);
        Task EndFreeSpinsAsync(CancellationToken token);
        Task RestoreFreeSpinsAsync(CancellationToken token);
        Task ShowNewFreeSpinsLineAsync(CancellationToken token);
    }
}
