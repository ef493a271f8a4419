/*
 * A single awaitable method shows a jackpot popup built from a Slot320JackpotDto; the token lets
 * callers cancel it.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot320.Jackpot
{
    public interface ISlot320JackpotPopupController
    {
        Task ShowPopupAsync(Slot320JackpotDto dto, CancellationToken token);
    }
}
