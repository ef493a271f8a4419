/*
 * A cancellable awaitable update of the progressive jackpot's progress.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot.Progressive
{
    public interface ISlot268JackpotProgressiveController
    {
        Task UpdateProgressAsync(CancellationToken token);
    }
}
