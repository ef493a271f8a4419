using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot309;
using TelmeRia.Shared.Slot.Footer;
using Monosyne;
using Monosyne.Ext;
namespace TelmeRia.Slot.Slot.Slot343.FreeSpins;
/// <summary>
/// Drives the footer total-win display during free spins from the current spin response.
/// RestoreTotalWin writes the amount directly. The two Start methods animate the footer counting up
/// to the response's free-spins amount for the configured duration and skip the animation when that
/// amount is zero.
/// </summary>
public class Slot343TotalWinController
{
    private readonly IFooterFreeSpinsTotalWinController _totalWinController;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly IFooterWithTotalWin _footer;
    private readonly DigitAnimationConfig _config;

    public Slot343TotalWinController(
        IFooterFreeSpinsTotalWinController totalWinController,
        IResponseProvider<SpinResponse> responseProvider,
        IFooterWithTotalWin footer,
        DigitAnimationConfig config)
    {
        _totalWinController = totalWinController;
        _responseProvider = responseProvider;
        _footer = footer;
        _config = config;
    }

    /// <summary>
    /// The text is formatted with comma grouping, for example 1234567 becomes "1,234,567", and the
    /// free-spins footer texts are made visible.
    /// </summary>
    public void RestoreTotalWin()
    {
        _footer.TotalWinText.TextRenderer.Text = _responseProvider.Current.FreeSpinsAmount.ToCommaSeparatedString();
        _footer.SetActiveFreeSpinsTexts(true);
    }

    public Task StartCoinsDigitAnimationAsync(CancellationToken token)
    {
        // The double is truncated by the cast, so 12.7 becomes 12 and any amount below 1 counts as
        // zero.
        var coinsWinAmount = (long)GetCoinsWinAmount();

        // When the amount is zero, no animation starts and EndAnimation is not called.
        if (coinsWinAmount == 0)
        {
            return Task.CompletedTask;
        }

        return StartDigitAnimationAsync(coinsWinAmount, token);
    }

    public Task StartJackpotDigitAnimationAsync(CancellationToken token)
    {
        // This reads the same free-spins amount as the coins path, so both animations target one
        // value.
        var coinsWinAmount = (long)_responseProvider.Current.FreeSpinsAmount;
        
        if (coinsWinAmount == 0)
        {
            return Task.CompletedTask;
        }

        return StartDigitAnimationAsync(coinsWinAmount, token);
    }
    
    private double GetCoinsWinAmount()
    {
        return  _responseProvider.Current.FreeSpinsAmount;
    }

    /// <summary>
    /// Both exceptions are swallowed, so cancellation or a failure during the wait still reaches
    /// EndAnimation and the footer never stays mid-animation.
    /// </summary>
    private async Task StartDigitAnimationAsync(long amount, CancellationToken token)
    {
        try
        {
            _totalWinController.StartDigitAnimation(amount);
            await GameTimer.Wait(_config.DigitAnimationDuration, token: token);
        }
        catch (TaskCanceledException) { }
        catch (Exception) { }

        _totalWinController.EndAnimation();
    }
}
