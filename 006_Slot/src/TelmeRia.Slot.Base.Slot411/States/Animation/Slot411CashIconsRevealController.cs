/*
 * Runs the fast-spin version of the cash-icon reveal for Slot411 on top of the Slot377 controller.
 * It finds the cash icons in the current spin's view reels and blanks each icon's cell. It then
 * starts a flight and a reveal animation for each icon, waits for all of them, and holds briefly
 * around updating the footer win calculator. The returned number tells the caller how far the
 * reveal got: after a cancellation, the index of the first icon still to handle; otherwise -1,
 * whether there were no icons or the run finished.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot377.Configs;
using TelmeRia.Slot.Slot.Slot377.Features;
using TelmeRia.Slot.Slot.Slot377.Features.BowlCollect;
using TelmeRia.Slot.Slot.Slot377.Features.FlyingIcons;
using TelmeRia.Slot.Slot.Slot377.Model;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot411.Animation
{
    public class Slot411CashIconsRevealController : Slot377CashIconsRevealController
    {
        /// <summary>
        /// Reset to zero at the start of each reveal and subtracted from the spin's win amount at
        /// the end.
        /// </summary>
        private long _totalValue;
        /// <summary>
        /// Milliseconds waited on the frame-driven timer before the win is added to the calculator;
        /// FlyDuration is the wait after it.
        /// </summary>
        private const int AddCashIconValueToWinboxDelay = 100;
        private const int FlyDuration = 1000;
        private const int InvalidIndex = -1;
        private readonly IResponseProvider<Slot377MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot377MaasStartGameModel> _startGameResponseProvider;
        private readonly Slot377IconsConfig _iconsConfig;
        private readonly IFooterWinAmountController _footerWinAmountController;
        private readonly IFooterWinAmountCalculatorController _footerWinAmountCalculatorController;
        private readonly Slot377SpinReelStateController _spinReelStateController;
        private readonly IFramePulse _framePulse;
        private readonly IStageHolder _stageHolder;

        public Slot411CashIconsRevealController(
            IResponseProvider<Slot377MaasSpinModel> responseProvider,
            Slot377IconsConfig iconsConfig,
            IFooterWinAmountController footerWinAmountController,
            ICashIconsController<CashIconItem> cashIconsController,
            IFooterWinAmountCalculatorController footerWinAmountCalculatorController,
            IFramePulse framePulse,
            IStickyIconController stickyIconController,
            Slot377SpinReelStateController spinReelStateController,
            IBetManagerProvider betManagerProvider,
            Slot377FlyingCashIconsController flyingCashIconsController,
            IStageHolder stageHolder,
            Slot377BowlController bowlController,
            IResponseProvider<Slot377MaasStartGameModel> startGameResponseProvider)
            : base(
                responseProvider,
                iconsConfig,
                footerWinAmountController,
                cashIconsController,
                footerWinAmountCalculatorController,
                framePulse,
                stickyIconController,
                spinReelStateController,
                betManagerProvider,
                flyingCashIconsController,
                stageHolder,
                bowlController,
                startGameResponseProvider)
        {
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
            _footerWinAmountController = footerWinAmountController;
            _footerWinAmountCalculatorController = footerWinAmountCalculatorController;
            _framePulse = framePulse;
            _spinReelStateController = spinReelStateController;
            _stageHolder = stageHolder;
            _startGameResponseProvider = startGameResponseProvider;
        }

        /// <summary>
        /// Hides the base method with new, so this version runs only when called through a
        /// Slot411CashIconsRevealController reference, as Slot411CashIconsWorker does.
        /// </summary>
        public new async Task<int> RevealFastSpinCashIconsAsync(CancellationToken token)
        {
            _totalValue = 0;

            var iconsPositions = _responseProvider.Current.ViewReels.Find(_iconsConfig.CashIconIds);
            var destroyTasks = new List<Task>();

            // With no cash icons, nothing is animated and -1 is returned.
            if (iconsPositions.IsNullOrEmpty())
            {
                return InvalidIndex;
            }

            var isFirstFlyingAnimation = true;

            foreach (var iconIndex in iconsPositions)
            {
                // Each icon's cell is blanked before its animations start.
                _spinReelStateController.ForceEmptyIcon(iconIndex.Reel, iconIndex.Line);
                
                // The footer amount is set once, before the first icon flies.
                if (isFirstFlyingAnimation)
                {
                    var amount = 0L;

                    // During a free-spin session, the footer starts from the previous response's
                    // accumulated free-spin win, falling back to the start-game accumulated win
                    // when that is null. In the base game it starts at 0.
                    if (_responseProvider.Current.TotalFreeSpinCount > 0)
                    {
                        amount = _responseProvider.Previous?.FreeSpinAccumulatedWin ??
                            _startGameResponseProvider.Current.AccumulatedWin;
                    }
                    _footerWinAmountController.SetAmount(amount);
                    isFirstFlyingAnimation = false;
                }

                // Cancelled before this icon's animations: its index is returned so a later step
                // can resume from it. For example, with three icons, cancelling before the second
                // returns 1.
                if (token.IsCancellationRequested)
                {
                    return iconsPositions.IndexOf(iconIndex);
                }

                // The flight uses the stage's token, not the method's, so it keeps going after
                // this method's token is cancelled. The second argument is true only for the last
                // icon in the list.
                var flyingTask = RunParallelFlyingCashIconAsync(iconIndex, iconsPositions.IndexOf(iconIndex) == iconsPositions.Count - 1, _stageHolder.CurrentStage.StageCancellationToken);
                destroyTasks.Add(flyingTask);
                destroyTasks.Add(PlayRevealAnimationAsync(iconIndex, token));

                // Cancelled after this icon's tasks were created. If the flight has not started,
                // this icon still counts as pending; otherwise the next icon's index is returned,
                // or -1 when this was the last. For example, with three icons and cancellation at
                // index 2, nextIndex is 3, equal to Count, so -1 is returned.
                if (token.IsCancellationRequested)
                {
                    if (flyingTask.Status == TaskStatus.Created)
                    {
                        return iconsPositions.IndexOf(iconIndex);
                    }

                    var nextIndex = iconsPositions.IndexOf(iconIndex) + 1;
                    return nextIndex == iconsPositions.Count ? -1 : nextIndex;
                }
            }

            // Waits for every flight and reveal animation before touching the footer total.
            await Task.WhenAll(destroyTasks);

            if (token.IsCancellationRequested)
            {
                return InvalidIndex;
            }

            try
            {
                await Monosyne.GameTimer
                    .Wait(AddCashIconValueToWinboxDelay, _framePulse, token)
                    .WithCancellation(token);

                // The amount is added to the calculator only when no free spin is in progress.
                if (_responseProvider.Current.CurrentFreeSpinCount == 0)
                {
                    _footerWinAmountCalculatorController.AddAmount(_responseProvider.Current.WinAmount - _totalValue);
                }
                await Monosyne.GameTimer
                    .Wait(FlyDuration, _framePulse, token)
                    .WithCancellation(token);
            }
            catch (OperationCanceledException)
            {
                // A cancelled wait ends the reveal with -1, the same value as a normal finish.
                return InvalidIndex;
            }

            return InvalidIndex;
        }
    }
}
