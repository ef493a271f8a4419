/*
 * Shows a prize in the footer win field, either added to the shown amount or set as the new
 * amount, with animDuration 500. When the token is cancelled before or during the animation,
 * SetAmount(prize) is called without animation. This way the footer still ends on the prize.
 */
using System;
using System.Threading.Tasks;
using Slots.Common.Helpers;
using System.Threading;
using TelmeRia.Shared.Slot.Footer.WinAmount;

namespace TelmeRia.Slot.Slot.Slot361.Footer
{
    public class Slot361FooterController
    {
        private readonly IFooterWinAmountCalculatorController _footerWinCalculatorController;
        private readonly IFooterWinAmountController _footerWinAmountController;

        public Slot361FooterController(IFooterWinAmountCalculatorController footerWinCalculatorController,
            IFooterWinAmountController footerWinAmountController)
        {
            _footerWinCalculatorController = footerWinCalculatorController;
            _footerWinAmountController = footerWinAmountController;
        }

        public Task AwardPrizeAsync(long prize, bool addToAmount, CancellationToken token)
        {
            // Zero or negative prizes return at once and leave the footer unchanged.
            if (prize <= 0)
            {
                return Task.CompletedTask;
            }

            try
            {
                // An already cancelled token throws here. The catch below then sets the amount
                // before any animation starts.
                token.ThrowIfCancellationRequested();

                if (addToAmount)
                {
                    return AwaitOrSetAmountAsync(_footerWinCalculatorController.AddAmountAsync(prize, animDuration: 500, token).WithCancellation(token), prize);
                }
                
                return AwaitOrSetAmountAsync(_footerWinAmountController.SetAmountAsync(prize, animDuration: 500, token).WithCancellation(token), prize);
            }
            catch (OperationCanceledException)
            {
                _footerWinAmountController.SetAmount(prize);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Awaits the animation and calls SetAmount(prize) if it is cancelled. Any other exception
        /// passes to the awaiting caller.
        /// </summary>
        private async Task AwaitOrSetAmountAsync(Task task, long prize)
        {
            try
            {
                await task;
            }
            catch (OperationCanceledException)
            {
                _footerWinAmountController.SetAmount(prize);
            }
        }
    }
}
