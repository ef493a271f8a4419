/*
 * Keeps a running total win and shows it in the footer's total win text. The async path and
 * UpdateAmount animate the digits toward the new total, while AddAmount and SetAmount write it at
 * once. Every path ends in UpdateWinAmountField, which writes the comma-separated text when the
 * label is a TextRendererNode and always passes the total to SetWin. The Set methods zero the
 * total first, whereas Reset zeroes it without touching the display.
 */
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Footer;
using Slots.Common.Utils;

namespace TelmeRia.Shared.Slot.Footer.WinAmount
{
    public class FooterWinAmountController : IFooterWinAmountController, IFooterWinAmountCalculatorController
    {
        protected const int DefaultDigitsAnimateDuration = 1000;
        private readonly IFramePulse _framePulse;
        private readonly IFooterWithTotalWin _footerWithTotalWin;

        private long _currentWinAmount;
        public long CurrentWinAmount
        {
            get { return _currentWinAmount; }
        }

        public FooterWinAmountController(IFramePulse framePulse, IFooterWithTotalWin footerWithTotalWin)
        {
            _framePulse = framePulse;
            _footerWithTotalWin = footerWithTotalWin;
        }

        public Task SetAmountAsync(long winAmount, int animDuration, CancellationToken token)
        {
            _currentWinAmount = 0;
            return AddAmountAsync(winAmount, animDuration, token);
        }

        public void SetAmount(long winAmount)
        {
            _currentWinAmount = 0;
            AddAmount(winAmount);
        }

        public async Task AddAmountAsync(long winAmount, int animDuration, CancellationToken token)
        {
            // A zero amount neither changes the total nor animates.
            if (winAmount == 0)
            {
                return;
            }

            // The total grows before the cancellation check, so a cancelled call still counts its
            // amount: 500 plus 250 leaves 750 even if nothing animates.
            _currentWinAmount += winAmount;
            if (token.IsCancellationRequested)
            {
                return;
            }

            var resultTextAnimAction =
                ActionHelpers.GetAnimateTextLabelDigitAction(_footerWithTotalWin.TotalWinText, _currentWinAmount, animDuration);

            // When no animation action is returned, the text and the footer win are left as they
            // were.
            if (resultTextAnimAction != null)
            {
                await _framePulse.StartActionSafeAsync(resultTextAnimAction, token).WithCancellation(token);
                UpdateWinAmountField(_currentWinAmount);
            }
        }

        public void UpdateAmount(long winAmount)
        {
            _currentWinAmount += winAmount;
            var endAction =
                ActionHelpers.GetAnimateTextLabelDigitAction(_footerWithTotalWin.TotalWinText, _currentWinAmount, DefaultDigitsAnimateDuration);
            if (endAction == null)
            { 
                return;
            }

            var initialActionActivator = new ActionActivator(_framePulse, endAction);
            // The final value is written right after the animation starts and once more when it
            // finishes.
            EventUtils.SubscribeFireOnceEvent(h => { endAction.Done += h; }, h => { endAction.Done -= h; },
                () =>
                {
                    UpdateWinAmountField(_currentWinAmount);
                });
            initialActionActivator.Start();
            UpdateWinAmountField(_currentWinAmount);
        }

        public void AddAmount(long winAmount)
        {
            _currentWinAmount += winAmount;
            UpdateWinAmountField(_currentWinAmount);
        }

        public void Reset()
        {
            _currentWinAmount = 0;
        }

        private void UpdateWinAmountField(long winAmount)
        {
            if (_footerWithTotalWin.TotalWinText is TextRendererNode textNode)
            {
                textNode.TextRenderer.Text = winAmount.ToCommaSeparatedString();
            }

            _footerWithTotalWin.SetWin(winAmount, 0);
        }
    }
}
