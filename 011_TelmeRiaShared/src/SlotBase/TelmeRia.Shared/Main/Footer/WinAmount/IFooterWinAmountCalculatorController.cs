/*
 * Adds a win amount to the footer, either at once or through an awaitable animation of the given
 * duration that the token can cancel.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Footer.WinAmount
{
    public interface IFooterWinAmountCalculatorController
    {
        Task AddAmountAsync(long winAmount, int animDuration, CancellationToken token);
        void AddAmount(long winAmount);
    }
}
