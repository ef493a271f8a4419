/*
 * Presents the respin prizes held by sticky icons on the reels, adding each prize to one running
 * total shown in the footer. ShowTopWheelPrizeAsync resets that total and adds the top wheel win
 * when the wheel is unlocked. ShowPrizesAsync plays the winning icons one at a time, and
 * ShowMultipliersAsync raises icon values to their multiplied amounts. Only the top wheel step
 * resets _totalWin, so it must run first in each round, or the totals carry over from earlier
 * rounds. A winning icon is one that still exists, lies outside the locked rows, and, if it is a
 * jackpot icon, has an unlocked jackpot.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.Jackpots;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Slot.Slot.Slot390.Providers.ReSpins;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Sticky;
using Monosyne;
using Monosyne.Ext;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.Controllers
{
    internal class Slot390RespinPrizeCollectorController
    {
        /// <summary>
        /// Used both to skip the wait after the last icon and as the starting draw order, so the
        /// first sorted icon gets draw order 2.
        /// </summary>
        private const int LastIndexOffset = 1;
        /// <summary>
        /// Counted as a jackpot icon in addition to the ids in RsJackpotIconIds.
        /// </summary>
        private const int BaseJackpotIconId = 17;
        /// <summary>
        /// Animation length passed to the footer on every change of the total.
        /// </summary>
        private const int WinFooterAnimationDuration = 500;
        private const int TopWheelWinDelay = 1000;
        private const int WinDelay = 1000;

        private readonly IStickyIconController _stickyIconController;
        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        private readonly IFooterWinAmountController _winAmountController;
        private readonly ISlot390StickyValueProvider _stickyValueProvider;
        private readonly Slot390IconsConfig _iconsConfig;
        private readonly ISlot390LockedRowsProvider _lockedRowsProvider;
        private readonly Slot390JackpotPopupsController _jackpotPopupsController;
        private readonly ISlot390MultipliesProvider _multipliesProvider;
        private readonly ISlot390StickyIconProvider _iconIndexProvider;
        private readonly Slot390TopWheelController _topWheelController;
        private readonly IFramePulse _framePulse;

        /// <summary>
        /// Running win passed to the footer; each prize adds to it instead of replacing it.
        /// </summary>
        private long _totalWin;

        public Slot390RespinPrizeCollectorController(IStickyIconController stickyIconController,
            IResponseProvider<Slot390MaasSpinModel> responseProvider,
            IFooterWinAmountController winAmountController, ISlot390StickyValueProvider stickyValueProvider,
            Slot390IconsConfig iconsConfig, ISlot390LockedRowsProvider lockedRowsProvider,
            Slot390JackpotPopupsController jackpotPopupsController,
            ISlot390MultipliesProvider multipliesProvider, ISlot390StickyIconProvider iconIndexProvider,
           Slot390TopWheelController topWheelController, IFramePulse framePulse)
        {
            _stickyIconController = stickyIconController;
            _responseProvider = responseProvider;
            _winAmountController = winAmountController;
            _stickyValueProvider = stickyValueProvider;
            _iconsConfig = iconsConfig;
            _lockedRowsProvider = lockedRowsProvider;
            _jackpotPopupsController = jackpotPopupsController;
            _multipliesProvider = multipliesProvider;
            _iconIndexProvider = iconIndexProvider;
            _topWheelController = topWheelController;
            _framePulse = framePulse;
        }

        /// <summary>
        /// Winning icons are collected fresh from the sticky icon controller on each call, then
        /// sorted before they animate.
        /// </summary>
        public async Task ShowPrizesAsync(CancellationToken token)
        {
            List<Slot390BaseStickyIcon> cashIcons = GetWinIcons();

            if (cashIcons.IsNullOrEmpty())
                return;

            SortIcons(cashIcons);
            await PlayCashIconsWinAnimAsync(cashIcons, token);
        }

        public async Task ShowTopWheelPrizeAsync(CancellationToken token)
        {
            // Reset even when the wheel is locked, so later prizes in this round start from zero.
            _totalWin = 0;
            if (_topWheelController.IsUnlocked())
            {
                await _topWheelController.PlayTopWheelAnimationAsync(token);
                // Adds the top wheel win to the footer total before the pause.
                await SetAmountAsync(_topWheelController.GetTopWheelWin(), token);
                await GameTimer.Wait(TopWheelWinDelay, _framePulse, token);
            }
        }

        public async Task ShowMultipliersAsync(CancellationToken token)
        {
            List<Slot390BaseStickyIcon> cashIcons = GetWinIcons();

            if (cashIcons.IsNullOrEmpty())
                return;

            SortIcons(cashIcons);
            await ApplyMultipliersAsync(cashIcons, token);
        }

        private List<Slot390BaseStickyIcon> GetWinIcons()
            => ProcessWinIcons(_stickyIconController.GetIcons<Slot390BaseStickyIcon>());

        /// <summary>
        /// The finally block sets every icon to its final multiplied value, even when the animated
        /// pass is cancelled part way. Its static path awaits nothing that uses the token, so an
        /// already-cancelled token does not stop it.
        /// </summary>
        private async Task ApplyMultipliersAsync(List<Slot390BaseStickyIcon> cashIcons, CancellationToken token)
        {
            try
            {
                await UpdateMultiplierAsync(cashIcons, token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                await UpdateMultiplierAsync(cashIcons, token, true);
            }
        }

        private async Task UpdateMultiplierAsync(List<Slot390BaseStickyIcon> cashIcons,
            CancellationToken token, bool staticUpdate = false)
        {
            for (int i = 0; i < cashIcons.Count; i++)
            {
                Slot390BaseStickyIcon cashIcon = cashIcons[i];
                bool isJackpot = IsJackpot(cashIcon.IconId);
                // The value is read with and without multipliers; for example, a base of 100 that
                // becomes 300 is updated, while equal values are skipped.
                long currentValue = _stickyValueProvider.GetIconValue(cashIcon.IconId, cashIcon.CurrentPosition,
                    isValueCollection: false, isJackpot: isJackpot, withMultipliers: true);
                
                long oldValue = _stickyValueProvider.GetIconValue(cashIcon.IconId, cashIcon.CurrentPosition,
                    isValueCollection: false, isJackpot: isJackpot, withMultipliers: false);
                
                if (currentValue > 0 && currentValue > oldValue)
                {
                    // The static pass sets the value at once, with no animation or wait.
                    if (staticUpdate)
                    {
                        cashIcon.UpdateValue(currentValue);
                    }
                    else
                    {
                        // Jackpot icons play their multiply animation instead of an animated value
                        // change.
                        await (isJackpot
                            ? cashIcon.MultiplyAsync(token)
                            : cashIcon.UpdateValueAsync(currentValue, token));

                        // The wait follows only updated icons and is skipped after the last list
                        // entry.
                        if (i < cashIcons.Count - LastIndexOffset)
                            await GameTimer.Wait(WinDelay, _framePulse, token);
                    }
                }
            }
        }

        private List<Slot390BaseStickyIcon> ProcessWinIcons(IList<Slot390BaseStickyIcon> icons)
        {
            List<Slot390BaseStickyIcon> winIcons = new List<Slot390BaseStickyIcon>();

            foreach (Slot390BaseStickyIcon icon in icons)
            {
                if (IsWinIcon(icon))
                {
                    winIcons.Add(icon);
                }
            }

            return winIcons;
        }

        private bool IsWinIcon(Slot390BaseStickyIcon icon)
        {
            // Icons whose position no longer exists in the sticky controller are excluded.
            if (!_stickyIconController.IsExists(icon.CurrentPosition))
                return false;

            bool isIconUnderLockedZone = _lockedRowsProvider.IsIconUnderLockedZone(icon.CurrentPosition);

            // A jackpot icon outside the locked zone wins only if its jackpot is unlocked; any
            // other icon wins whenever it is outside the locked zone.
            if (IsJackpot(icon.IconId) && !isIconUnderLockedZone)
                return IsJackpotUnlocked(icon);
            
            return !isIconUnderLockedZone;
        }

        private async Task PlayCashIconsWinAnimAsync(List<Slot390BaseStickyIcon> cashIcons,
            CancellationToken token)
        {
            for (int i = 0; i < cashIcons.Count; i++)
            {
                Slot390BaseStickyIcon cashIcon = cashIcons[i];

                // Jackpot icons run their win animation, popup and amount one after another; other
                // icons run animation and amount together.
                if (IsJackpot(cashIcon.IconId))
                    await PlayCashIconWinWithJackpotAsync(cashIcon, token);
                else
                    await PlayCashIconWinAsync(cashIcon, token);

                if (i < cashIcons.Count - LastIndexOffset)
                    await GameTimer.Wait(WinDelay, _framePulse, token);
            }
        }

        private async Task PlayCashIconWinWithJackpotAsync(Slot390BaseStickyIcon cashIcon, CancellationToken token)
        {
            await cashIcon.PlayWinAnimAsync(token);

            // The popup gets the sticky icon at that position and the row multiplier for that
            // position.
            await _jackpotPopupsController.AddJackpotPopupAsync(
                _iconIndexProvider.GetStickyIcon(cashIcon.CurrentPosition.X, cashIcon.CurrentPosition.Y), token,
                _multipliesProvider.GetRowMultiplierForIconPosition(cashIcon.CurrentPosition));

            await SetAmountAsync(
                _stickyValueProvider.GetIconValue(cashIcon.IconId, cashIcon.CurrentPosition, isValueCollection: false,
                    isJackpot: IsJackpot(cashIcon.IconId), withMultipliers: true), token);
        }

        private void SortIcons(List<Slot390BaseStickyIcon> cashIcons)
        {
            // After sorting, draw orders are given in sort order starting at 2, so later icons get
            // higher values.
            cashIcons.Sort(new Slot390StickyComparer());
            int zOrder = LastIndexOffset;

            foreach (Slot390BaseStickyIcon cashIcon in cashIcons)
            {
                zOrder++;
                cashIcon.DrawOrder = zOrder;
            }
        }

        private async Task PlayCashIconWinAsync(Slot390BaseStickyIcon cashIcon, CancellationToken token)
        {
            await Task.WhenAll(cashIcon.PlayWinAnimAsync(token),
                SetAmountAsync(
                    _stickyValueProvider.GetIconValue(cashIcon.IconId, cashIcon.CurrentPosition, isValueCollection: false,
                        isJackpot: IsJackpot(cashIcon.IconId), withMultipliers: true),
                    token));

            // Draw order is reset to 0 after a non-jackpot win; jackpot icons keep their sorted
            // draw order.
            cashIcon.DrawOrder = 0;
        }

        private bool IsJackpot(int iconId)
            => _iconsConfig.RsJackpotIconIds.Contains(iconId) || iconId == BaseJackpotIconId;

        private bool IsJackpotUnlocked(Slot390BaseStickyIcon icon)
        {
            var jacpotCounters = _responseProvider.Current?.JackpotCounters;

            if(jacpotCounters.IsNullOrEmpty())
                return false;
            
            // The key is built from both coordinates, so a position of (2, 1) gives "P_2_1".
            var yPositionKey = $"P_{icon.CurrentPosition.X}_{icon.CurrentPosition.Y}";
            
            // A missing key, or a counter that is not 0, leaves the jackpot locked.
            return jacpotCounters.TryGetValue(yPositionKey, out int counter)
                   && IsJackpot(icon.IconId) && counter == 0;
        }

        /// <summary>
        /// The footer always receives the cumulative total; for example, prizes of 100 and then 250
        /// show 100 and then 350.
        /// </summary>
        private Task SetAmountAsync(long amount, CancellationToken token)
        {
            _totalWin += amount;
            return _winAmountController.SetAmountAsync(_totalWin, WinFooterAnimationDuration, token);
        }
    }
}
