/*
 * Plays the payout sequence for jackpot icons after a re-spin by walking every cell of the
 * response's view reels row by row. For each cell it runs the jackpot icon's win animation, then
 * runs the hide animation while adding the jackpot reward to the footer win amount, and finally
 * swaps the jackpot icon for an ordinary sticky icon. Cells are handled strictly one at a time. A
 * final delay is added only if at least one jackpot icon was found.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpin;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;
using Monosyne;
using Slots.Common.API.Model.Machine.Jackpot;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons;

internal class Slot290JackpotIconsWinEffectProcessor
{
    private readonly ISlot290SoundPlayer _soundPlayer;
    private readonly IFooterWinAmountCalculatorController _footerWithTotalWin;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly ISlot290StickyIconProcessor _stickyIconProcessor;
    private readonly Slot290JackpotOnGameFieldProvider _jackpotOnGameFieldProvider;
    private readonly Slot290JackpotIconsHolder _jackpotIconsHolder;
    private readonly Slot290ReSpinConfig _reSpinConfig;

    public Slot290JackpotIconsWinEffectProcessor(ISlot290SoundPlayer soundPlayer,
        IFooterWinAmountCalculatorController footerWithTotalWin, IResponseProvider<SpinResponse> responseProvider, ISlot290StickyIconProcessor stickyIconProcessor, Slot290JackpotOnGameFieldProvider jackpotOnGameFieldProvider, Slot290JackpotIconsHolder jackpotIconsHolder, Slot290ReSpinConfig reSpinConfig)
    {
        _soundPlayer = soundPlayer;
        _footerWithTotalWin = footerWithTotalWin;
        _responseProvider = responseProvider;
        _stickyIconProcessor = stickyIconProcessor;
        _jackpotOnGameFieldProvider = jackpotOnGameFieldProvider;
        _jackpotIconsHolder = jackpotIconsHolder;
        _reSpinConfig = reSpinConfig;
    }

    public async Task ProcessIconsAsync(CancellationToken token)
    {
        var hasAnyIconProcessed = false;
        var viewReels = _responseProvider.Current.ViewReels;
        // The outer loop runs over rows (the length of the first reel) and the inner loop over
        // reels, so on a 5 by 3 field the order is (0,0), (1,0) … (4,0), then (0,1).
        for (var y = 0; y < viewReels[0].Count; y++)
        {
            for (var x = 0; x < viewReels.Count; x++)
            {
                var position = new Point(x, y);
                // This is checked before ReplaceWithStickyIcon removes the icon, because after
                // that step Exist is false for this cell.
                if (!hasAnyIconProcessed && _jackpotIconsHolder.Exist(position))
                {
                    hasAnyIconProcessed = true;
                }

                await JackpotIconWinAnimAsync(position, token);

                await Task.WhenAll(JackpotIconHideAnimAsync(position, token),
                    AddJackpotIconToWinAmountAsync(position, token));

                await ReplaceWithStickyIcon(position,
                    token);
            }
        }

        if (hasAnyIconProcessed)
        {
            await GameTimer.Wait(_reSpinConfig.IncrementWinBoxDelay, null, token);
        }
    }


    private async Task JackpotIconWinAnimAsync(Point position, CancellationToken token)
    {
        if (_jackpotIconsHolder.Exist(position))
        {
            // The animation is started without awaiting, so the sound plays after
            // CashPayOutSoundDelay while the win animation is still running; the method ends only
            // once both the delay and the animation have finished.
            var animationTask = _jackpotIconsHolder.GetIcon(position).WinAsync(token);
            await GameTimer.Wait(_reSpinConfig.CashPayOutSoundDelay, null, token);
            _soundPlayer.PlaySound();
            await animationTask;
        }
    }

    private Task AddJackpotIconToWinAmountAsync(Point position, CancellationToken token)
    {
        var jackpotMessage = _jackpotOnGameFieldProvider.GetJackpotMessageByPosition(position);

        // This step checks the message provider rather than the icon holder, so it adds the reward
        // for any cell the provider matches, whether an icon sits there or not. The reward is
        // truncated toward zero, so 1234.9 becomes 1234.
        if (jackpotMessage != null)
            return _footerWithTotalWin.AddAmountAsync((long) Math.Truncate(jackpotMessage.Reward),
                _reSpinConfig.AddWinAmountAnimDuration,
                token);

        return Task.CompletedTask;
    }

    private async Task JackpotIconHideAnimAsync(Point position, CancellationToken token)
    {
        if (_jackpotIconsHolder.Exist(position))
        {
            await _jackpotIconsHolder.GetIcon(position).HideAsync(token);
        }
    }

    private Task ReplaceWithStickyIcon(Point position, CancellationToken token)
    {
        if (_jackpotIconsHolder.Exist(position))
        {
            // Removing the jackpot icon also frees the cell in the sticky holder before the sticky
            // processor places its own icon there.
            _jackpotIconsHolder.RemoveIcon(position);
            return  _stickyIconProcessor.ProcessIconAsync(position, token);
        }
        return Task.CompletedTask;
    }
}
