/*
 * Cancellable awaitable calls that show the jackpot popup for a Slot275JackpotData and hide it
 * again.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot275.Jackpot
{
    public interface ISlot275JackpotPopupController
    {
        Task ShowJackpotPopupAsync(Slot275JackpotData data, CancellationToken token);
        Task HideJackpotPopupAsync(CancellationToken token);
    }
}
