/*
 * Plays the banana-basket collection over reels that hold sticky icons. It gets the reel list from
 * the progressive-by-bet utilities, shows the basket on the first listed reel and walks it
 * rightward one reel at a time. On each listed reel it collects that reel's icon winnings into the
 * basket and footer, highlights that reel's jackpots and clears its progress item. On the last
 * free spin, a reel that is full of sticky icons first runs the wheel and the wheel multiplier.
 * Background sound is stopped before the sequence, and auto-spin sound may be restarted after it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Events.AutoSpinEvents;
using TelmeRia.Slot.Slot.Slot321.CashFalls.ProgressIndicator;
using TelmeRia.Slot.Slot.Slot321.FeatureBet;
using TelmeRia.Slot.Slot.Slot321.Footer;
using TelmeRia.Slot.Slot.Slot321.Jackpot.Panel;
using TelmeRia.Slot.Slot.Slot321.ReelHighlighter;
using TelmeRia.Slot.Slot.Slot321.Sounds;
using TelmeRia.Slot.Slot.Slot321.StickyIcons.Controller;
using TelmeRia.Slot.Slot.Slot321.Wheel;
using TelmeRia.Slot.Slot.Slot321.Wheel.Multiplier;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Utils;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot321.Config;

namespace TelmeRia.Slot.Slot.Slot321.BananaFalls
{
    internal class Slot321BananaFallsController
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly SlotStateListenerComponent _stateListener;
        private readonly IEventPublisher _publisher;
        private readonly Slot321ProgressiveByBetController _progressiveByBetController;
        private readonly Slot321ProgressiveByBetUtils _progressiveByBetUtils;
        private readonly Slot321StickyIconsController _stickyIconsController;
        private readonly Slot321JackpotPanelUiController _jackpotPanelUiController;
        private readonly Slot321FooterController _footerController;
        private readonly Slot321CashFallsProgressIndicatorController _progressController;
        private readonly Slot321ReelHighlighterController _reelHighlighter;
        private readonly Slot321WheelController _wheelController;
        private readonly Slot321WheelMultiplierController _wheelMultiplier;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly Slot321MainConfig _mainConfig;

        /// <summary>
        /// Built on first access through CreateBananaFalls, so constructing this controller does
        /// not touch the scene; the scene provider must be ready by the first animation.
        /// </summary>
        private readonly Lazy<Slot321BananaFallsUiControl> _bananaFallsUiControl;
        /// <summary>
        /// Fetched once by name, but re-evaluated on every IsSatisfied call, so its answer is read
        /// fresh at each use below rather than cached.
        /// </summary>
        private readonly ICondition _isLastFreeSpins;

        public Slot321BananaFallsController(IResponseProvider<SpinResponse> responseProvider,
            SlotStateListenerComponent stateListener, 
            IEventPublisher publisher,
            Slot321ProgressiveByBetController progressiveByBetController,
            Slot321ProgressiveByBetUtils progressiveByBetUtils,
            Slot321StickyIconsController stickyIconsController,
            Slot321JackpotPanelUiController jackpotPanelUiController,
            Slot321CashFallsProgressIndicatorController progressController,
            Slot321ReelHighlighterController reelHighlighter,
            Slot321FooterController footerController,
            IConditionProvider conditionProvider,
            ISlotSceneProvider sceneProvider,
            Slot321WheelController wheelController,
            Slot321WheelMultiplierController wheelMultiplier,
            Slot321MainConfig mainConfig)
        {
            _responseProvider = responseProvider;
            _stateListener = stateListener;
            _publisher = publisher;
            _progressiveByBetController = progressiveByBetController;
            _progressiveByBetUtils = progressiveByBetUtils;
            _stickyIconsController = stickyIconsController;
            _jackpotPanelUiController = jackpotPanelUiController;
            _progressController = progressController;
            _reelHighlighter = reelHighlighter;
            _footerController = footerController;
            _sceneProvider = sceneProvider;
            _wheelController = wheelController;
            _wheelMultiplier = wheelMultiplier;
            _mainConfig = mainConfig;
            _isLastFreeSpins = conditionProvider.GetCondition<ICondition>("IsLastFreeSpins");
            _bananaFallsUiControl = new Lazy<Slot321BananaFallsUiControl>(CreateBananaFalls);
        }
        
        private Slot321BananaFallsUiControl CreateBananaFalls()
        {
            return new Slot321BananaFallsUiControl(_sceneProvider);
        }
        
        /// <summary>
        /// Throws at once if the token is already cancelled. If no reel qualifies, it returns
        /// before any sound or UI change.
        /// </summary>
        public async Task StartAnimationAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var isLastFreeSpins = _isLastFreeSpins.IsSatisfied();
            // The last free spin takes its list from GetReelsWithSticky, and every other spin
            // takes it from GetReelsFullWithSticky.
            var locations = isLastFreeSpins 
                ? _progressiveByBetUtils.GetReelsWithSticky()
                : _progressiveByBetUtils.GetReelsFullWithSticky();
            
            if (locations.IsNullOrEmpty())
            {
                return;
            }

            StopBackgroundSounds();

            // When every reel of the slot is in the list on the last free spin, the current
            // response's IsScatter flag is cleared before any animation runs.
            if (isLastFreeSpins && locations.Count == _mainConfig.SlotConfig.ReelCount)
            {
                _responseProvider.Current.IsScatter = false;
            }
            
            // Basket and footer are reset first so amounts from an earlier run don't carry over.
            // The footer then starts from the win-line amount that excludes sticky icons, and the
            // basket adds the per-reel amounts on top.
            _bananaFallsUiControl.Value.ResetBasket();
            _footerController.Reset();
            _footerController.AddAmount(_stickyIconsController.GetWinLinesWithoutStickyIcons());

            // The loop below starts at index 0, so its first call is MoveToReelAsync(first,
            // first), which moves nothing and goes straight to collecting. For example, with
            // locations [1, 3]: appear on 1, collect 1, step 1→2→3, collect 3.
            var currentReel = locations[0];
            await AppearAsync(currentReel, token);

            for (int i = 0; i < locations.Count; i++)
            {
                var nextReel = locations[i];
                await MoveToReelAsync(currentReel, nextReel, token);
                currentReel = nextReel;

                // The condition is checked again here instead of reusing isLastFreeSpins; only
                // reels that are also full of sticky icons get the wheel.
                if (_isLastFreeSpins.IsSatisfied() && _progressiveByBetUtils.IsFullWithSticky(currentReel))
                {
                    await CollectBananaReelWithWheelAsync(currentReel, token);
                }
                else
                {
                    await CollectBananaReelAsync(currentReel, token);
                }
            }

            await DisappearAsync(token);
            // The balance is updated only after the basket has fully hidden and returned to its
            // default state.
            _footerController.UpdateBalance();

            // This restarts sound only in auto-spins outside free spins. In any other case nothing
            // here brings the stopped sound back.
            ResumeBackgroundSounds();
        }

        /// <summary>
        /// Sends the message without awaiting the returned task. The last free spin stops the
        /// free-spins background sound, and any other spin sends the generic StopSound.
        /// </summary>
        private void StopBackgroundSounds()
        {
            if (_isLastFreeSpins.IsSatisfied())
            {
                _publisher.SendMessageAsync<StopFreeSpinsBgSoundEvent>();
            }
            else
            {
                _publisher.SendMessageAsync<StopSound>();
            }
        }

        private void ResumeBackgroundSounds()
        {
            if (_stateListener.IsAutoSpins && !_stateListener.IsFreeSpins)
            {
                _publisher.SendMessageAsync<Events.AutoSpinEvents.PlaySound>();
            }
        }

        private Task AppearAsync(int index, CancellationToken token)
        {
            // The position is set before ShowAsync so the basket appears on the given reel rather
            // than wherever it was last left.
            _bananaFallsUiControl.Value.SetPositionOnReel(index);
            return _bananaFallsUiControl.Value.ShowAsync(token);
        }
        
        private async Task DisappearAsync(CancellationToken token)
        {
            await _bananaFallsUiControl.Value.HideAsync(token);
            await _bananaFallsUiControl.Value.DefaultAsync(token);
        }

        /// <summary>
        /// Steps one reel at a time: it plays the move, snaps the position to the next index, then
        /// plays the static state. From 1 to 3 this takes two steps and ends at 3. If fromIndex is
        /// not below toIndex, nothing runs, so a list that is not ascending leaves the basket where
        /// it is.
        /// </summary>
        private async Task MoveToReelAsync(int fromIndex, int toIndex, CancellationToken token)
        {
            while (fromIndex < toIndex)
            {
                await _bananaFallsUiControl.Value.MoveNextReelAsync(token);            
                _bananaFallsUiControl.Value.SetPositionOnReel(fromIndex + 1);            
                await _bananaFallsUiControl.Value.StaticAsync(token);
                fromIndex++;
            }
        }

        /// <summary>
        /// Order matters: wheel, then multiplier, then the reel highlight is hidden, and only then
        /// the normal collection runs.
        /// </summary>
        private async Task CollectBananaReelWithWheelAsync(int currentReel, CancellationToken token)
        {
            await _wheelController.ProcessAsync(currentReel, token);
            await _wheelMultiplier.ProcessAsync(currentReel, token);
            await _reelHighlighter.HideAsync(currentReel, token);
            await CollectBananaReelAsync(currentReel, token);
        }

        private async Task CollectBananaReelAsync(int index, CancellationToken token)
        {
            const int collectBananaScoresWaitDelay = 500;
            
            // Derived from the icon count: 3 icons give 3 * 500 + 1 = 1501, and 0 icons give 1.
            // This value and the 500 delay are passed to the basket update animation together with
            // totalWin.
            var increment = _stickyIconsController.CountIconsOnReel(index) * collectBananaScoresWaitDelay + 1;
            var totalWin = _stickyIconsController.GetWinningOnReel(index);
            var monkeys = _bananaFallsUiControl.Value.GetMonkeys();
            var jackpotsOnReel = _progressiveByBetUtils.GetJackpotsOnReel(index);

            // All five animations run concurrently, and the method resumes only when every one has
            // finished. If any of them faults, the awaited WhenAll rethrows after all have
            // completed.
            await Task.WhenAll(
                _jackpotPanelUiController.AddHighlightAsync(jackpotsOnReel, token),
                _bananaFallsUiControl.Value.CollectAsync(token),
                _bananaFallsUiControl.Value.StartBasketUpdateAnimationAsync(totalWin, collectBananaScoresWaitDelay, increment, token),
                _stickyIconsController.CollectIconsFromReel(index, monkeys, token),
                _progressController.HideProgressOnReelAsync(index, token)
            );

            // The reel's progression is removed only after the animations finish. The jackpot
            // highlight added above is then cleared before the next reel starts.
            _progressiveByBetController.RemoveProgressionOnReel(index);
            await _jackpotPanelUiController.ResetHighlightAsync(token);
        }
    }
}
