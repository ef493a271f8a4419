/*
 * Pays out the cash prizes at the end of respins. ProcessIconsAsync walks the view reel grid row
 * by row, left to right. At each cell it runs the triggered cash icon win and the cashed jackpot
 * icon win together, then adds that cell's cash value to the footer win amount. Cells are handled
 * one after another, so payouts count up in reading order. Finally it hides every cash icon and
 * every cashed jackpot icon at once and empties the cash icon holder. If anything was hidden, it
 * waits IncrementWinBoxDelay. Because a merged cell has lost its cash icon, each cell usually
 * animates only one of the two icons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpin;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;
using Monosyne;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons
{
    public class Slot290CashIconsWinEffectProcessor
    {
        private readonly IFooterWinAmountCalculatorController _footerWithTotalWin;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot290SoundPlayer _soundPlayer;
        private readonly Slot290CashIconsDataProvider _cashIconsDataProvider;

        private readonly Slot290ReSpinConfig _reSpinConfig;
        private readonly Slot290JackpotIconsHolder _jackpotIconHolder;
        private readonly Slot290IconHolder<Icon.Slot290CashIconUiControl> _iconHolder;

        public Slot290CashIconsWinEffectProcessor(IFooterWinAmountCalculatorController footerWithTotalWin, IResponseProvider<SpinResponse> responseProvider, ISlot290SoundPlayer soundPlayer, Slot290CashIconsDataProvider cashIconsDataProvider, Slot290ReSpinConfig reSpinConfig, Slot290JackpotIconsHolder jackpotIconHolder, Slot290IconHolder<Icon.Slot290CashIconUiControl> iconHolder)
        {
            _footerWithTotalWin = footerWithTotalWin;
            _responseProvider = responseProvider;
            _soundPlayer = soundPlayer;
            _cashIconsDataProvider = cashIconsDataProvider;
            _reSpinConfig = reSpinConfig;
            _jackpotIconHolder = jackpotIconHolder;
            _iconHolder = iconHolder;
        }

        public async Task ProcessIconsAsync(CancellationToken token)
        {
            List<List<int>> reels = _responseProvider.Current.ViewReels;
            // Rows come from the first reel's length, so ViewReels must have at least one reel.
            // With 5 reels of 3 rows the order is (0,0), (1,0) … (4,0), (0,1), and so on.
            for (int position_y = 0; position_y < reels[0].Count; position_y++)
            {
                for (int position_x = 0; position_x < reels.Count; position_x++)
                {
                    Point position = new Point(position_x, position_y);
                    await Task.WhenAll(AnimateCashIconAsync(position, token), AnimateCashedJackpotIconAsync(position, token));
                    // The amount is added only after the cell's animations finish.
                    await AddCashIconToWinAmountAsync(position, token);
                }
            }

            // ToList starts each hide exactly once. Without it, Any() below would enumerate the
            // query again and post the hide events a second time.
            IEnumerable<Task> allAnimTasks = _iconHolder.GetIcons().Select(i => i.HideAsync(token))
                .Concat(_jackpotIconHolder.GetIcons().Where(j => j.IsCashedIcon).Select(i => i.HideCashIconAsync(token))).ToList();

            await Task.WhenAll(allAnimTasks).WithCancellation(token);
            // Cash icons are removed only after their hide animations end; jackpot icons stay in
            // their holder.
            _iconHolder.RemoveIcons();
            if (allAnimTasks.Any())
            {
                await GameTimer.Wait(this._reSpinConfig.IncrementWinBoxDelay, null, token);
            }
        }

        private Task AddCashIconToWinAmountAsync(Point position, CancellationToken token)
        {
            Slot290CashIconData data = _cashIconsDataProvider.GetCashIcon(position);
            // Only triggered cash icons or cashed jackpot icons pay, and only when cash data
            // exists for the cell; any other cell adds nothing.
            if ((IsCashedIconPosition(position) || IsJackpotIconCashedPosition(position)) && data != null)
            {
                return _footerWithTotalWin.AddAmountAsync(data.Value, _reSpinConfig.AddWinAmountAnimDuration, token);
            }

            return Task.CompletedTask;
        }

        private async Task AnimateCashedJackpotIconAsync(Point position, CancellationToken token)
        {
            if (IsJackpotIconCashedPosition(position))
            {
                // The animation starts first, so the sound plays CashPayOutSoundDelay into it. The
                // method ends only when both the delay and the animation have finished.
                Task cashIconAnimTask = this._jackpotIconHolder.GetIcon(position).WinCashIconAsync(token);
                await GameTimer.Wait(this._reSpinConfig.CashPayOutSoundDelay, null, token);
                _soundPlayer.PlaySound();
                await cashIconAnimTask;
            }
        }

        private async Task AnimateCashIconAsync(Point position, CancellationToken token)
        {
            if (IsCashedIconPosition(position))
            {
                // Same timing as the jackpot path: animation first, sound after the configured
                // delay.
                Task cashIconAnimTask = this._iconHolder.GetIcon(position).WinAsync(token);
                await GameTimer.Wait(this._reSpinConfig.CashPayOutSoundDelay, null, token);
                _soundPlayer.PlaySound();
                await cashIconAnimTask;
            }
        }

        private bool IsCashedIconPosition(Point position)
        {
            // Exist is checked first because GetIcon returns null for an empty cell.
            return _iconHolder.Exist(position) && _iconHolder.GetIcon(position).IsTriggered;
        }

        private bool IsJackpotIconCashedPosition(Point position)
        {
            return _jackpotIconHolder.Exist(position) && _jackpotIconHolder.GetIcon(position).IsCashedIcon;
        }
    }
}
