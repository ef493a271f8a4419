/*
 * Shows a Slot361 jackpot popup for a key and current win, returning a long amount.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot361.Jackpot
{
    public interface ISlot361JackpotPopupManager
    {
        Task<long> ShowPopupAsync(
            int key,
            long currentWinAmount,
            CancellationToken token
        );
    }
}
