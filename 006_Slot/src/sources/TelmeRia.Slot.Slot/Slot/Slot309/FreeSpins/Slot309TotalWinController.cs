using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot309.Progress;
using TelmeRia.Shared.Slot.Footer;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot309.FreeSpins
{
    /// <summary>
    /// Drives the footer total-win display during free spins. RestoreTotalWin writes the current
    /// FreeSpinsAmount straight into the text and activates the free-spins texts. The two animation
    /// methods run a digit animation for a configured duration, then end it. The coin animation
    /// uses FreeSpinsAmount minus the value GetWinJackpotId outputs. The jackpot animation uses
    /// FreeSpinsAmount as it stands. Both skip the animation when their amount truncates to zero.
    /// </summary>
    public class Slot309TotalWinController
    {
        private readonly IFooterFreeSpinsTotalWinController _totalWinController;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly Slot309ProgressiveDataProvider _dataProvider;

        private readonly IFooterWithTotalWin _footer;

        private readonly DigitAnimationConfig _config;

        public Slot309TotalWinController(
            IFooterFreeSpinsTotalWinController totalWinController,
            IResponseProvider<SpinResponse> responseProvider,
            Slot309ProgressiveDataProvider dataProvider,
            IFooterWithTotalWin footer,
            DigitAnimationConfig config)
        {
            _totalWinController = totalWinController;
            _responseProvider = responseProvider;
            _dataProvider = dataProvider;
            _footer = footer;
            _config = config;
        }

        public void RestoreTotalWin()
        {
            // Formats with comma separators, with no animation.
            _footer.TotalWinText.TextRenderer.Text =
                _responseProvider.Current.FreeSpinsAmount.ToCommaSeparatedString();

            _footer.SetActiveFreeSpinsTexts(true);
        }

        public Task StartCoinsDigitAnimationAsync(CancellationToken token)
        {
            // The cast truncates toward zero, so an amount between -1 and 1 exclusive starts no
            // animation.
            var amount = (long)GetCoinsWinAmount();
            return amount != 0 ? StartDigitAnimationAsync(amount, token) : Task.CompletedTask;
        }

        public Task StartJackpotDigitAnimationAsync(CancellationToken token)
        {
            // Uses the full amount, with nothing subtracted.
            var amount = (long)_responseProvider.Current.FreeSpinsAmount;
            return amount != 0 ? StartDigitAnimationAsync(amount, token) : Task.CompletedTask;
        }

        private double GetCoinsWinAmount()
        {
            var totalWin = _responseProvider.Current.FreeSpinsAmount;

            _dataProvider.GetWinJackpotId(out var jackpotWin);

            // For example, FreeSpinsAmount 1500 with an output of 0 gives 1500.
            return totalWin - jackpotWin;
        }

        private async Task StartDigitAnimationAsync(long amount, CancellationToken token)
        {
            // Cancellation is swallowed so EndAnimation still runs; any other exception skips it.
            try
            {
                _totalWinController.StartDigitAnimation(amount);

                await GameTimer.Wait(_config.DigitAnimationDuration, token: token);
            }
            catch (TaskCanceledException)
            {
            }

            // Reached after the full duration or an early cancel.
            _totalWinController.EndAnimation();
        }
    }
}
