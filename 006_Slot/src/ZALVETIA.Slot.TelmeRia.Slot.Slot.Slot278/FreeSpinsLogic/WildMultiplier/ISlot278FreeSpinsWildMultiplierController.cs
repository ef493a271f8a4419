/*
 * Shows and updates the free-spins wild multiplier through cancellable awaitable calls, and hides
 * it synchronously.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.WildMultiplier
{
    public interface ISlot278FreeSpinsWildMultiplierController
    {
        Task ShowMultiplierAsync(CancellationToken token);

        Task UpdateMultiplierAsync(CancellationToken token);

        void HideMultiplier();
    }
}
