/*
 * Resolves a spin's scatter outcome into chest progression, scatter animations, coin and jackpot
 * wins, and footer and balance updates. DoWorkAsync first takes two early exits: a plain balance
 * update when nothing scatter-related or free-spin-related applies, and a footer-only clear when
 * scatters are not unlocked. Past them it advances or triggers the chests, animates scatters,
 * counts up coin-scatter value through ScatCoinsProcessAsync, runs jackpots on the resulting
 * total, and finally settles line wins. The conditions are fetched once in the constructor and
 * re-evaluated at each use.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot361.Configs;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.Slot.Slot361.Jackpot;
using TelmeRia.Slot.Slot.Slot361.KnightFrame;
using TelmeRia.Slot.Slot.Slot361.Landing;
using TelmeRia.Slot.Slot.Slot361.Model;
using TelmeRia.Slot.Slot.Slot361.Nudge;
using TelmeRia.Slot.Slot.Slot361.Progression;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot361.Workers
{
    public class Slot361ProgressionWorker : IWorker
    {
        private readonly IResponseProvider<Slot361MaasSpinModel> _maasSpinResponseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly Slot361ProgressionComponent _progressionComponent;
        private readonly Slot361AllJackpotsProcessor _jackpotsProcessor;
        private readonly Slot361AnticipationDataProvider _anticipationDataProvider;
        private readonly Slot361ScatterIconsValueProvider _scatterIconsValueProvider;
        private readonly IFooterFreeSpinsTotalWinController _totalWinController;
        private readonly Slot361FooterHighlightController _footerHighlightController;
        private readonly Slot361IconsConfig _iconsConfig;
        private readonly Slot361KnightFrameComponent _frameComponent;
        private readonly IGameSession _gameSession;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;
        private readonly IFooterWithTotalWin _footer;
        private readonly Slot361ScatterAnimController _scatterAnimController;
        private readonly ICondition _isFreeSpinsCondition;
        private readonly ICondition _isFreeSpinsEndCondition;
        private readonly ICondition _unlockScattersCondition;
        private readonly ICondition _isAnyCoinsScat;
        private readonly ICondition _isAnyJackpotScat;

        public Slot361ProgressionWorker(Slot361ProgressionComponent progressionComponent,
            IConditionProvider conditionProvider,
            IResponseProvider<Slot361MaasSpinModel> responseProvider,
            Slot361AllJackpotsProcessor jackpotsProcessor,
            Slot361AnticipationDataProvider anticipationDataProvider,
            Slot361IconsConfig iconsConfig,
            Slot361ScatterIconsValueProvider scatterIconsValueProvider,
            Slot361ScatterAnimController scatterAnimController,
            Slot361KnightFrameComponent frameComponent,
            IFooterFreeSpinsTotalWinController totalWinController,
            Slot361FooterHighlightController footerHighlightController,
            IStartGameResponseProvider startGameResponseProvider,
            IFooterWithTotalWin footer,
            IGameSession gameSession,
            ISlotFastSpinConditionProvider fastSpinConditionProvider)
        {
            _progressionComponent = progressionComponent;
            _maasSpinResponseProvider = responseProvider;
            _jackpotsProcessor = jackpotsProcessor;
            _anticipationDataProvider = anticipationDataProvider;
            _scatterIconsValueProvider = scatterIconsValueProvider;
            _scatterAnimController = scatterAnimController;
            _frameComponent = frameComponent;
            _totalWinController = totalWinController;
            _footerHighlightController = footerHighlightController;
            _startGameResponseProvider = startGameResponseProvider;
            _footer = footer;
            _gameSession = gameSession;
            _fastSpinConditionProvider = fastSpinConditionProvider;
            _iconsConfig = iconsConfig;
            // IsFreeSpins and IsFreeSpinsEnd are looked up by literal names, not from
            // Slot361ConditionConstants.
            _isFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
            _isFreeSpinsEndCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd");
            _unlockScattersCondition = conditionProvider.GetCondition<ICondition>(Slot361ConditionConstants.UnlockScatters);
            _isAnyCoinsScat = conditionProvider.GetCondition<ICondition>(Slot361ConditionConstants.IsAnyCoinsScatters);
            _isAnyJackpotScat = conditionProvider.GetCondition<ICondition>(Slot361ConditionConstants.IsAnyJackpotScatters);
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Anticipation may be null, in which case null is passed on to IsAnyAnticipation.
            var anticipation = _maasSpinResponseProvider.Current.Anticipation?.Anticipation;
            // Plain path: scatters not unlocked, no current free spins, no jackpot scatters and no
            // anticipation; UpdateBalanceNoScatters settles the win and nothing else runs.
            if (!_unlockScattersCondition.IsSatisfied() && _maasSpinResponseProvider.Current.CurrentFreeSpinCount == 0
                && !_isAnyJackpotScat.IsSatisfied()
                && !_anticipationDataProvider.IsAnyAnticipation(anticipation))
            {
                UpdateBalanceNoScatters();
                return;
            }

            // Something scatter-related or free-spin-related is present but scatters are not
            // unlocked: the footer text is cleared on a zero win and no coins are added here.
            if (!_unlockScattersCondition.IsSatisfied())
            {
                if (_maasSpinResponseProvider.Current.WinAmount == 0)
                {
                    _footer.TotalWinText.TextRenderer.Text = string.Empty;
                }
                return;
            }

            // New free spins trigger the chests; otherwise the chest progression is only advanced.
            // Scatters animate after either.
            if (_maasSpinResponseProvider.Current.NewFreeSpinCount > 0)
            {
                await _progressionComponent.TriggerChestsAsync(token).WithCancellation(token);
            }
            else
            {
                await _progressionComponent.UpdateChestProgression(token).WithCancellation(token);
            }
            await _progressionComponent.AnimateScattersAsync(token).WithCancellation(token);

            // Runs before jackpots, whose processing reads CurrentTotalWin after any count-up done
            // here.
            if (_isAnyCoinsScat.IsSatisfied() || _fastSpinConditionProvider.IsFastSpinEnabled())
            {
                await ScatCoinsProcessAsync(token).WithCancellation(token);
            }

            if (_isAnyJackpotScat.IsSatisfied())
            {
                await _jackpotsProcessor.ProcessJackpots(
                    _totalWinController.CurrentTotalWin, token).WithCancellation(token);
            }

            if (_maasSpinResponseProvider.Current.WinLines.Any())
            {
                // With win lines, the footer is animated only when IsFreeSpins or IsFreeSpinsEnd
                // holds, to FreeSpinAccumulatedWin over 400; outside free spins this branch adds
                // nothing to coins.
                await Task.Yield();
                if (_isFreeSpinsCondition.IsSatisfied() || _isFreeSpinsEndCondition.IsSatisfied())
                {
                    _footerHighlightController.Win();
                    await _totalWinController
                        .StartDigitAnimationAsync(_maasSpinResponseProvider.Current.FreeSpinAccumulatedWin, token, animationDuration: 400)
                        .WithCancellation(token);
                }
                
            }
            else if(!_isFreeSpinsCondition.IsSatisfied())
            {
                // Base game without win lines: WinAmount is added to the session coins, even when
                // it is 0, and a zero win clears the footer text. In free spins without win lines
                // nothing is done.
                _gameSession.AddToCoins(_maasSpinResponseProvider.Current.WinAmount);
                if (_maasSpinResponseProvider.Current.WinAmount == 0)
                {
                    _footer.TotalWinText.TextRenderer.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Plays the scatter and frame win animations together, then the unlocked idle loop, and
        /// only then counts the value into the footer.
        /// </summary>
        private async Task ScatCoinsProcessAsync(CancellationToken token)
        {
            await Task.WhenAll(
                _scatterAnimController.PlayWinAnimAsync(token),
                _frameComponent.PlayWinAnimationAsync(token))
                .WithCancellation(token);
            await _scatterAnimController.PlayUnlockedIdleAnimAsync(token).WithCancellation(token);
            await UpdateBalanceWithScattersAsync(token).WithCancellation(token);
        }

        private async Task UpdateBalanceWithScattersAsync(CancellationToken token)
        {
            // Repeats the unlock check so the method stops on its own when scatters are locked; a
            // zero coin sum also stops it unless fast spin is on.
            if (!_unlockScattersCondition.IsSatisfied()) return;
            var scatCoinsWin = CalculateScatCoinsWin();
            if (scatCoinsWin == 0 && !_fastSpinConditionProvider.IsFastSpinEnabled()) return;
            
            // The highlight starts before the count-up and is awaited last, so both run together.
            var footerHighlightTask = _footerHighlightController.WinAsync(token);
            if (!_isFreeSpinsCondition.IsSatisfied()
                && !_isFreeSpinsEndCondition.IsSatisfied())
            {
                // Base game: the counter goes to the full WinAmount under fast spin, otherwise to
                // the coin-scatter sum alone.
                var winAmount = _fastSpinConditionProvider.IsFastSpinEnabled()
                    ? _maasSpinResponseProvider.Current.WinAmount
                    : scatCoinsWin;
                await _totalWinController.
                    StartDigitAnimationAsync(winAmount, token, animationDuration: 400).WithCancellation(token);
            }
            else
            {
                // In free spins the counter continues from the previous spin's accumulated win, or
                // from the start-game FreeSpinsAmount when no previous response exists; e.g.
                // previous 2000 plus coin scatters 500 counts up to 2500.
                var wonFreeGamesWin =
                    (_maasSpinResponseProvider.Previous?.FreeSpinAccumulatedWin
                     ?? (long)_startGameResponseProvider.Response.SpinResponse.FreeSpinsAmount)
                    + scatCoinsWin;
                await _totalWinController
                    .StartDigitAnimationAsync(wonFreeGamesWin, token, animationDuration: 400).WithCancellation(token);
            }
            await footerHighlightTask.WithCancellation(token);
        }

        /// <summary>
        /// Sums GetIconValue for every view-reel cell whose id is in ScatterIcons; a repeated id
        /// counts once per cell, so two cells worth 100 and 250 give 350, and no scatters give 0.
        /// </summary>
        private long CalculateScatCoinsWin()
        {
            var scatCoinsWin = 0L;
            foreach (var responseProviderCurrentViewReel in _maasSpinResponseProvider.Current.ViewReels)
            {
                foreach (var view in responseProviderCurrentViewReel)
                {
                    if (_iconsConfig.ScatterIcons.Contains(view))
                    {
                        scatCoinsWin += _scatterIconsValueProvider.GetIconValue(view);
                    }
                }
            }
            return scatCoinsWin;
        }

        /// <summary>
        /// A zero win blanks the footer and skips AddToCoins; otherwise the amount is written
        /// through ToCommaSeparatedString and added to the session coins.
        /// </summary>
        private void UpdateBalanceNoScatters()
        {
            if (_maasSpinResponseProvider.Current.WinAmount == 0)
            {
                _footer.TotalWinText.TextRenderer.Text = "";
                return;
            }
            _footer.TotalWinText.TextRenderer.Text = _maasSpinResponseProvider.Current.WinAmount.ToCommaSeparatedString();
            _gameSession.AddToCoins(_maasSpinResponseProvider.Current.WinAmount);
        }
    }
}
