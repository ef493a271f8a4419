/*
 * Animates the footer's total win text from its current digits up to a new amount, then stores
 * that amount and shows it as the footer's win. The footer component is resolved lazily, on the
 * first call. A footer that has no total win text makes every call finish at once. CurrentTotalWin
 * avoids recounting to an amount already shown; ResetCurrentTotalWin sets it back to 0.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Footer;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Slots.Common.Utils;

namespace TelmeRia.Shared.Slot.Footer
{
    /// <summary>
    /// The footer's free spins total win: counts the footer's total win text up to the amount given, as
    /// TotalWinAnimationComponent does on its own, and then shows it as the footer's win. The footer is read when the
    /// first count starts (the footers that take this controller are the footer component's).
    /// </summary>
    public class FooterFreeSpinsTotalWinController : IFooterFreeSpinsTotalWinController
    {
        /// <summary>
        /// Used only by StartDigitAnimation. The async method uses 400 unless a duration is passed.
        /// </summary>
        private const int DigitsAnimateDuration = 1000;

        private readonly Lazy<FooterComponent> _footerComponent;
        private readonly ActionActivator _actionActivator;

        public long CurrentTotalWin { get; set; }

        public FooterFreeSpinsTotalWinController(Lazy<FooterComponent> footerComponent, IFramePulse framePulse)
        {
            _footerComponent = footerComponent;
            _actionActivator = new ActionActivator(framePulse);
        }

        public void StartDigitAnimation(long winAmount)
        {
            // The returned task is dropped: the count runs on and the caller does not wait for it.
            StartDigitAnimationAsync(winAmount, CancellationToken.None, DigitsAnimateDuration);
        }

        public Task StartDigitAnimationAsync(long winAmount, CancellationToken token, int animationDuration = 400)
        {
            var footer = _footerComponent.Value.Footer as IFooterWithTotalWin;
            // Returns at once when the footer has no total win or the amount is already shown. A
            // reset to 0 followed by a 0 win therefore shows nothing new.
            if (footer?.TotalWinText == null || CurrentTotalWin == winAmount)
                return Task.CompletedTask;

            var counted = new TaskCompletionSource<bool>();
            var countAction = ActionHelpers.GetAnimateTextLabelDigitAction(footer.TotalWinText, winAmount, animationDuration);
            // When no count action is given, the amount is shown straight away.
            if (countAction == null)
            {
                ShowTotalWin(footer, winAmount);
                return Task.CompletedTask;
            }

            // Runs the handler once when Done fires. It shows the final amount and completes the
            // task.
            EventUtils.SubscribeFireOnceEvent(
                a => countAction.Done += a,
                a => countAction.Done -= a,
                () =>
                {
                    ShowTotalWin(footer, winAmount);
                    counted.TrySetResult(true);
                });
            // Cancelling only ends the wait, not the count. TrySet* lets the first of Done or
            // cancellation decide the task's outcome.
            token.Register(() => counted.TrySetCanceled());
            _actionActivator.Action = countAction;
            _actionActivator.Start();
            return counted.Task;
        }

        public void EndAnimation()
        {
            // Ends the running count. If nothing is running, the call does nothing.
            if (_actionActivator.Started)
                _actionActivator.End();
        }

        public void ResetCurrentTotalWin()
        {
            CurrentTotalWin = 0;
        }

        private void ShowTotalWin(IFooterWithTotalWin footer, long winAmount)
        {
            // Stored first, so a later call for the same amount returns at once.
            CurrentTotalWin = winAmount;
            footer.TotalWinText.TextRenderer.Text = winAmount.ToCommaSeparatedString();
            footer.SetWin(winAmount);
        }
    }
}
