/*
 * Plays a win animation in the footer's win holder while the footer's win amount counts to a
 * prize. AwardPrizeAsync creates and initializes the animation control as a child of the holder.
 * It then runs the control's show animation alongside either an add to or a set of the shown
 * amount.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Footer;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Core.Utils;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot348.Footer
{
    public class Slot348FooterAnimationController
    {
        private readonly IFooterWinAmountCalculatorController _footerWinCalculatorController;
        private readonly IFooterWinAmountController _footerWinAmountController;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly ISpinStopFooter _footer;

        public Slot348FooterAnimationController(ISlotUiControlFactory controlFactory, ISpinStopFooter footer,
            IFooterWinAmountController footerWinAmountController,
            IFooterWinAmountCalculatorController footerWinCalculatorController)
        {
            _footerWinAmountController = footerWinAmountController;
            _footerWinCalculatorController = footerWinCalculatorController;
            _controlFactory = controlFactory;
            _footer = footer;
        }

        public async Task AwardPrizeAsync(long prize, bool addToAmount, CancellationToken token)
        {
            ControlNode holder = null;
            Slot348FooterAnimationUiControl animationNode = null;
            try
            {
                holder = _footer.SlotFooter?.WinHolder;
                animationNode = await _controlFactory
                    .CreateAndInitializeAsync<Slot348FooterAnimationUiControl>(holder, token)
                    .WithCancellation(token);

                // Both tasks start at once and the method waits for both. With addToAmount true
                // the prize is added to the amount already shown; with false the shown amount is
                // replaced by the prize. Both calls get the same 1000 argument.
                await Task.WhenAll(animationNode.ShowAsync(token),
                    addToAmount
                        ? _footerWinCalculatorController.AddAmountAsync(prize, 1000, token)
                        : _footerWinAmountController.SetAmountAsync(prize, 1000, token));
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Runs on success and on cancellation, so the animation control is taken out of
                // the holder however the call ends.
                holder?.RemoveChild(animationNode);
            }
        }
    }
}
