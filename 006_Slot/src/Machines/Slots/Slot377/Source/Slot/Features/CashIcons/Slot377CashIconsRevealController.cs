/*
 * Plays the cash-icon reveal for the current spin. Each cash icon found in the response's view
 * reels is blanked on the reel and revealed through its sticky icon UI. Its value is added to the
 * footer win box after a short delay, while it flies into the bowl in parallel.
 * RevealCashIconsAsync drives the loop and returns a resume index when cancelled part-way, or -1
 * when nothing is left to reveal. The values revealed add up in _totalValue, which the closing
 * step subtracts from the spin's WinAmount, so outside free spins the footer ends at the full spin
 * win.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot377.Configs;
using TelmeRia.Slot.Slot.Slot377.Features.BowlCollect;
using TelmeRia.Slot.Slot.Slot377.Features.CashIcons;
using TelmeRia.Slot.Slot.Slot377.Features.FlyingIcons;
using TelmeRia.Slot.Slot.Slot377.Model;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot377.Features
{
    public class Slot377CashIconsRevealController
    {
        public Slot377CashIconsRevealController(IResponseProvider<Slot377MaasSpinModel> responseProvider, Slot377IconsConfig iconsConfig, IFooterWinAmountController footerWinAmountController, ICashIconsController<CashIconItem> cashIconsController, IFooterWinAmountCalculatorController footerWinAmountCalculatorController, IFramePulse framePulse, IStickyIconController stickyIconController, Slot377SpinReelStateController spinReelStateController, IBetManagerProvider betManagerProvider, Slot377FlyingCashIconsController flyingCashIconsController, IStageHolder stageHolder, Slot377BowlController bowlController, IResponseProvider<Slot377MaasStartGameModel> startGameResponseProvider)
        {
            this._responseProvider = responseProvider;
            this._iconsConfig = iconsConfig;
            this._footerWinAmountController = footerWinAmountController;
            this._cashIconController = cashIconsController;
            this._footerWinAmountCalculatorController = footerWinAmountCalculatorController;
            this._framePulse = framePulse;
            this._stickyIconController = stickyIconController;
            this._spinReelStateController = spinReelStateController;
            this._betManagerProvider = betManagerProvider;
            this._flyingCashIconsController = flyingCashIconsController;
            this._stageHolder = stageHolder;
            this._bowlController = bowlController;
            this._startGameResponseProvider = startGameResponseProvider;
        }

        /// <summary>
        /// Returns -1 when there are no cash icons, when every icon was handled, or on cancellation
        /// after the loop; otherwise it returns the index of the icon a later call should resume
        /// from.
        /// </summary>
        public virtual async Task<int> RevealCashIconsAsync(CancellationToken token)
        {
            // Reset on each call because AddWinToWinBoxAsync adds to it and the closing remainder
            // must count only this spin's icons.
            this._totalValue = 0L;
            var cashIcons = this._responseProvider.Current.ViewReels.Find(this._iconsConfig.CashIconIds);
            if (cashIcons.IsNullOrEmpty<IconIndex>())
            {
                return -1;
            }
            bool isFirstIcon = true;
            foreach (var iconIndex in cashIcons)
            {
                // Writes icon id 0 into the cell so the reel underneath stops showing the cash
                // icon while its reveal and flight play.
                this._spinReelStateController.ForceEmptyIcon(iconIndex.Reel, iconIndex.Line);
                // Before the first icon the footer is seeded: 0 in the base game, and during free
                // spins the win accumulated so far, taken from the previous spin response or, if
                // there is none, from the start-game response.
                if (isFirstIcon)
                {
                    long winAmount = 0L;
                    if (this._responseProvider.Current.TotalFreeSpinCount > 0)
                    {
                        winAmount = this._responseProvider.Previous?.FreeSpinAccumulatedWin ?? this._startGameResponseProvider.Current.AccumulatedWin;
                    }
                    this._footerWinAmountController.SetAmount(winAmount);
                    isFirstIcon = false;
                }
                // Cancelled before this icon started, so its own index is returned and it is
                // revealed again on resume.
                if (token.IsCancellationRequested)
                {
                    return cashIcons.IndexOf(iconIndex);
                }
                // The flight uses the stage's cancellation token rather than token, so cancelling
                // the reveal does not stop it; isLastIcon is true only for the last entry in the
                // list.
                var runnFlyAnimationTask = this.RunParallelFlyingCashIconAsync(iconIndex, cashIcons.IndexOf(iconIndex) == cashIcons.Count - 1, this._stageHolder.CurrentStage.StageCancellationToken);
                Task revealTask = this.PlayRevealAnimationAsync(iconIndex, token);
                // Waits only until either the flight or the reveal finishes, then goes on to the
                // next icon while the other task keeps running.
                await Task.WhenAny(runnFlyAnimationTask, revealTask);
                if (token.IsCancellationRequested)
                {
                    // If the flight task has started, this icon counts as handled and the next
                    // index is returned, or -1 if it was the last; with 3 icons, cancelling at
                    // index 1 returns 2, and at index 2 returns -1.
                    if (runnFlyAnimationTask.Status > TaskStatus.Created)
                    {
                        var nextIndex = cashIcons.IndexOf(iconIndex) + 1;

                        return nextIndex == cashIcons.Count ? -1 : nextIndex;
                    }

                    return cashIcons.IndexOf(iconIndex);
                }
            }

            if (token.IsCancellationRequested)
            {
                return -1;
            }
            try
            {
                // Add winbox reveal delay
                await GameTimer.Wait(AddCashIconValueToWinboxDelay, this._framePulse, token).WithCancellation(token);
                // Outside free spins the footer gets the part of the spin win that the cash icons
                // did not carry; WinAmount 500 with icons worth 100 and 150 adds 250, so the
                // footer ends at 500.
                if (this._responseProvider.Current.CurrentFreeSpinCount == 0)
                {
                    this._footerWinAmountCalculatorController.AddAmount(this._responseProvider.Current.WinAmount - this._totalValue);
                }
                await GameTimer.Wait(FlyDuration, this._framePulse, token).WithCancellation(token);
            }
            catch (OperationCanceledException)
            {
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// The value comes from the first cash icon item whose IconId equals the drawable index;
        /// First throws if there is no such item.
        /// </summary>
        public Task PlayRevealAnimationAsync(IconIndex cashIcon, CancellationToken token)
        {
            var icon = cashIcon.AsPoint();
            Task animationTask = Task.CompletedTask;
            var cashIconValue = this._cashIconController.Icons.First(i => i.IconId == cashIcon.DrawableIndex).TotalWin;
            // The threshold is FeatureValue times 7. With FeatureValue 10, a value of 50 is small
            // (green reveal, 250 delay) and a value of 100 is not (red reveal, 100 delay).
            var isSmallWin = cashIconValue < this._betManagerProvider.BetManager.FeatureValue * CustomMultiplier;
            var delay = isSmallWin ? AddCashIconValueToWinboxMultiplierDelay : AddCashIconValueToWinboxDelay;
            // Without a sticky icon at this cell only the win-box update runs, because
            // animationTask stays completed.
            if (this._stickyIconController.IsExists(icon))
            {
                var iconUI = this._stickyIconController.GetIcon<Slot377CashIconRevelUiControl>(icon);
                // The free-spin icon returns only its reveal, so its value is added neither to the
                // win box nor to _totalValue.
                if (cashIcon.DrawableIndex == FreeSpinWinIconId)
                {
                    return iconUI.RevealFsIconAsync(token).WithCancellation(token);
                }
                animationTask = isSmallWin ? iconUI.RevealGreenAsync(cashIconValue, token).WithCancellation(token) : iconUI.RevealRedAsync(cashIconValue, token).WithCancellation(token);
            }

            return Task.WhenAll(this.AddWinToWinBoxAsync(cashIconValue, delay, token), animationTask);
        }

        /// <summary>
        /// The flight and the bowl collection run one after the other, and the bowl animation is
        /// told whether this is the final icon.
        /// </summary>
        protected async Task RunParallelFlyingCashIconAsync(IconIndex cashIcon, bool isLastIcon, CancellationToken token)
        {
            await this._flyingCashIconsController.FlyIconAsync(cashIcon, token);
            await this._bowlController.PlayCollectCoinAnimAsync(token, isLastIcon);
        }

        /// <summary>
        /// _totalValue grows before the wait, so the icon counts toward the closing remainder even
        /// if the wait is cancelled before AddAmount runs.
        /// </summary>
        private async Task AddWinToWinBoxAsync(long cashIconValue, int delay, CancellationToken token)
        {
            this._totalValue += cashIconValue;
            await GameTimer.Wait(delay, this._framePulse, token).WithCancellation(token);
            this._footerWinAmountCalculatorController.AddAmount(cashIconValue);
        }

        /// <summary>
        /// Sum of the cash values revealed during the current RevealCashIconsAsync call.
        /// </summary>
        private long _totalValue;

        /// <summary>
        /// Wait passed to GameTimer.Wait with the frame pulse, used before a value that is not
        /// small reaches the win box and before the closing remainder.
        /// </summary>
        private const int AddCashIconValueToWinboxDelay = 100;

        /// <summary>
        /// Longer wait used before a small value is added to the win box.
        /// </summary>
        private const int AddCashIconValueToWinboxMultiplierDelay = 250;

        /// <summary>
        /// Factor applied to the bet's FeatureValue to separate small cash values from large ones.
        /// </summary>
        private const int CustomMultiplier = 7;

        /// <summary>
        /// Wait after the remainder is added, before the reveal call returns.
        /// </summary>
        private const int FlyDuration = 1000;

        /// <summary>
        /// Icon id that gets the free-spin reveal instead of a value reveal.
        /// </summary>
        private const int FreeSpinWinIconId = 39;

        private const int InvalidIndex = -1;

        private readonly IResponseProvider<Slot377MaasSpinModel> _responseProvider;

        private readonly IResponseProvider<Slot377MaasStartGameModel> _startGameResponseProvider;

        private readonly IBetManagerProvider _betManagerProvider;

        private readonly Slot377IconsConfig _iconsConfig;

        private readonly IFooterWinAmountController _footerWinAmountController;

        private readonly IFooterWinAmountCalculatorController _footerWinAmountCalculatorController;

        private readonly ICashIconsController<CashIconItem> _cashIconController;

        private readonly IFramePulse _framePulse;

        private readonly IStageHolder _stageHolder;

        private readonly IStickyIconController _stickyIconController;

        private readonly Slot377SpinReelStateController _spinReelStateController;

        private readonly Slot377FlyingCashIconsController _flyingCashIconsController;

        private readonly Slot377BowlController _bowlController;
    }
}
