/*
 * Sets the footer win amount, either at once or animated and cancellable, reads the current amount
 * back as a long, and can reset it. Unlike the calculator contract, these calls replace the amount
 * rather than add to it.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Footer.WinAmount
{
    public interface IFooterWinAmountController
    {
        long CurrentWinAmount { get; }
        Task SetAmountAsync(long winAmount, int animDuration, CancellationToken token);
        void SetAmount(long winAmount);
        void Reset();
    }
}
