/*
 * Runs the re-spin bonus round as a sequence of phases: starting it (BeginAsync), restoring it
 * after a reload (RecoveryAsync), one step per re-spin (PreProcessAsync, ProcessAsync), a
 * retrigger (RetriggerAsync) and the final payout (EndAsync). Each phase reads the current spin
 * response, or the start-game response on recovery, and drives the footer, slot switcher, bonus
 * reel, sticky icons, counter panel, music and popups. The free-spins condition is checked at each
 * decision point, so a round that started inside free spins keeps the free-spins win and returns
 * to free-spins mode. EndAsync passes the cash win through the bonus reel and then the jackpot
 * handlers in turn, with each stage's result feeding the next.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot280.ReSpins.Controller;
using TelmeRia.Slot.Slot.Slot305.Jackpot;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Slot.Slot.Slot317.Jackpot;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins
{
    [Obsolete("Do not reuse this controller. Use single worker approach.")]
    internal class Slot317ReSpinsController : ISlot280ReSpinsController
    {
        private readonly Monosyne.IFramePulse _framePulse;
        private readonly TelmeRia.Slot.Footer.ISpinStopFooter _footer;
        private readonly TelmeRia.Slot.Slot.Slot280.Footer.ISlot280TotalWinAnimator _totalWinAnimator;
        private readonly Slots.Common.IEventAggregator _eventAggregator;
        private readonly Slot317RegularConfig _regularConfig;
        private readonly Slot317RespinConfig _respinConfig;
        private readonly ISlotSwitcherModesEngineConfig _switcherConfig;
        private readonly ISlotSwitcherControllerWithModes _slotSwitcher;
        private readonly ISlot317StickyIconRendererController _stickyController;
        private readonly TelmeRia.Slot.Slot.Slot305.Jackpot.Slot305JackpotHandlerController _jackpotHandlerController;
        private readonly TelmeRia.Core.ReelNetAPI.IResponseProvider<SpinResponse> _responseProvider;
        private readonly TelmeRia.Shared.Slot.EnvironmentComponents.Decorators.IStartGameResponseProvider _startGameResponseProvider;
        private readonly TelmeRia.Shared.Popups.ReSpins.Controllers.IReSpinsEndPopupController _endPopupController;
        private readonly TelmeRia.Shared.Popups.ReSpins.Controllers.IReSpinsStartPopupController _startPopupController;
        private readonly ISlotActionProvider _actionProvider;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly Slot317IconsSetter _iconsSetter;
        private readonly TelmeRia.Slot.Slot.Slot305.Sounds.Slot305GameMusicController _musicController;
        private readonly Slot137.ISlot137RespinCounterPanel _counterPanel;
        private readonly Slot317HoldScatViewReelsRestorer _holdScatViewReelsRestorer;
        private readonly Slot317HoldScatFeatureController _holdScatFeatureController;
        private readonly Slot317BonusReelController _bonusReelController;
        private readonly ISlot317IconsExtractor _iconsExtractor;
        private readonly TelmeRia.Shared.Slot.SlotMode.DefaultModeEnginesProvider _modeEnginesProvider;
        private readonly ICondition _freeSpinsActiveCondition;

        public Slot317ReSpinsController(
            IFramePulse framePulse, 
            ISpinStopFooter footer, 
            ISlot280TotalWinAnimator totalWinAnimator, 
            IEventAggregator eventAggregator, 
            Slot317RegularConfig regularConfig,
            Slot317RespinConfig respinConfig, 
            ISlotSwitcherModesEngineConfig switcherConfig, 
            ISlotSwitcherControllerWithModes slotSwitcher, 
            ISlot317StickyIconRendererController stickyController, 
            Slot305JackpotHandlerController jackpotHandlerController, 
            IResponseProvider<SpinResponse> responseProvider, 
            IStartGameResponseProvider startGameResponseProvider, 
            IReSpinsEndPopupController endPopupController,
            IReSpinsStartPopupController startPopupController, 
            ISlotActionProvider actionProvider, 
            ISlotStateProvider slotStateProvider,
            Slot317IconsSetter iconsSetter,
            Slot305GameMusicController musicController, 
            Slot137.ISlot137RespinCounterPanel counterPanel,
            Slot317HoldScatViewReelsRestorer holdScatViewReelsRestorer,
            Slot317HoldScatFeatureController holdScatFeatureController,
            Slot317BonusReelController bonusReelController, 
            ISlot317IconsExtractor iconsExtractor, 
            TelmeRia.Shared.Slot.SlotMode.DefaultModeEnginesProvider modeEnginesProvider,
            IConditionProvider conditionProvider)
        {
            _framePulse = framePulse;
            _footer = footer;
            _totalWinAnimator = totalWinAnimator;
            _eventAggregator = eventAggregator;
            _regularConfig = regularConfig;
            _respinConfig = respinConfig;
            _switcherConfig = switcherConfig;
            _slotSwitcher = slotSwitcher;
            _stickyController = stickyController;
            _jackpotHandlerController = jackpotHandlerController;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _endPopupController = endPopupController;
            _startPopupController = startPopupController;
            _actionProvider = actionProvider;
            _slotStateProvider = slotStateProvider;
            _iconsSetter = iconsSetter;
            _musicController = musicController;
            _counterPanel = counterPanel;
            _holdScatViewReelsRestorer = holdScatViewReelsRestorer;
            _holdScatFeatureController = holdScatFeatureController;
            _bonusReelController = bonusReelController;
            _iconsExtractor = iconsExtractor;
            _modeEnginesProvider = modeEnginesProvider;
            // The condition object is resolved once here, but IsSatisfied is called again at every
            // use, so each branch sees the state at that moment.
            _freeSpinsActiveCondition = conditionProvider.GetCondition<TelmeRia.Core.Conditions.ICondition>("IsFreeSpinsActive");
        }

        public async Task BeginAsync(CancellationToken token)
        {
            // The response is captured before any await, so every later step uses the same
            // response even if the provider moves on.
            var response = _responseProvider.Current;
            token.ThrowIfCancellationRequested();

            _eventAggregator.SendMessageAsync<Start>();
            _musicController.StopAllMusicWithFade();
            _bonusReelController.Reset();
            _bonusReelController.UpdateCount();
            _holdScatFeatureController.ResetProgress();

            // The bonus reel spin and icon pre-sticking start before the start popup, so they run
            // while it is on screen and are only awaited after the mode switch.
            var pretasks = Task.WhenAll(
                _bonusReelController.StartSpinAsync(token),
                _stickyController.PreStickIconsAsync(_switcherConfig.RespinSlotMode, response, token));

            await _startPopupController.ShowPopupAsync(token).WithCancellation(token);

            // Inside free spins the footer keeps the running free-spins win. Only a round started
            // from the base game clears it to zero.
            if (!_freeSpinsActiveCondition.IsSatisfied())
            {
                _footer.ResetWin();
                _totalWinAnimator.UpdateTotalWin(0);
            }

            _slotSwitcher.SwitchToReSpins(_switcherConfig.RespinSlotMode);
            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);
            _iconsSetter.SetReSpinsIcons();
            _musicController.PlayReSpinsMusic();

            await pretasks.WithCancellation(token);

            // Shows the re-spin count from the response and then holds for RespinRetriggerDelay,
            // converted to float seconds for DelayAction.
            await _framePulse.StartActionAsync(new SequenceInterval(
                _counterPanel.GetShowAction(response.ReSpinCount),
                new DelayAction((float)_respinConfig.RespinRetriggerDelay)), token);
        }

        /// <summary>
        /// Mirrors BeginAsync without the start popup or icon pre-sticking, and rebuilds the state
        /// from the start-game response. The method is not async, so a cancelled token throws to
        /// the caller directly instead of producing a faulted task.
        /// </summary>
        public Task RecoveryAsync(CancellationToken token)
        {
            var startGameResponse = _startGameResponseProvider.Response.SpinResponse;
            token.ThrowIfCancellationRequested();

            if (_freeSpinsActiveCondition.IsSatisfied())
            {
                // Restores the footer to the free-spins state saved in the start-game response.
                // The counter is given FreeSpins.Count minus one; for example, 5 entries pass 4.
                _footer.SetWin((long)startGameResponse.FreeSpinsAmount, 0);
                
                _footer.SetFreeSpinMode(true);
                _footer.SetFreeSpinsCounter(
                    startGameResponse.FreeSpins.Count - 1, 
                    (long)startGameResponse.TotalFreeSpins,
                    1);
            }

            _slotSwitcher.SwitchToReSpins(_switcherConfig.RespinSlotMode);
            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);
            _iconsSetter.SetReSpinsIcons();

            _eventAggregator.SendMessageAsync<Start>();
            _musicController.PlayReSpinsMusic();

            _bonusReelController.Reset();
            _bonusReelController.UpdateCount();
            _holdScatFeatureController.ResetProgress();

            var counterTask = new SequenceInterval(
                _counterPanel.GetShowAction(startGameResponse.ReSpinCount),
                new DelayAction((float)_respinConfig.RespinRetriggerDelay));

            // The bonus reel spin and the counter display run at the same time, and the returned
            // task completes when both finish.
            return Task.WhenAll(
                _bonusReelController.StartSpinAsync(token),
                _framePulse.StartActionAsync(counterTask, token));
        }

        /// <summary>
        /// No work is needed before each re-spin, so this returns a completed task.
        /// </summary>
        public Task PreProcessAsync(CancellationToken token)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Plays the action supplied for the current spin. The bonus reel count is updated and the
        /// win Update message is sent only after that action finishes.
        /// </summary>
        public async Task ProcessAsync(CancellationToken token)
        {
            await _framePulse.StartActionAsync(_actionProvider.GetAction(), token).WithCancellation(token);

            _bonusReelController.UpdateCount();

            _eventAggregator.SendMessageAsync(new Update(_responseProvider.Current.WinAmount));
        }

        public Task RetriggerAsync(CancellationToken token)
        {
            // Updates the counter to the new ReSpinCount and then waits the same retrigger delay
            // used when the round starts.
            var counterAction = new SequenceInterval(
                _counterPanel.GetManualUpdateAction(_responseProvider.Current.ReSpinCount, true),
                new DelayAction((float)_respinConfig.RespinRetriggerDelay));

            return _framePulse.StartActionAsync(counterAction, token);
        }

        public async Task EndAsync(CancellationToken token)
        {
            var response = _responseProvider.Current;
            token.ThrowIfCancellationRequested();

            // The counter completion and the bonus reel spin must both finish before the
            // multiplier is read and the win is processed.
            await _framePulse.StartActionAsync(_counterPanel.GetCompleteAction(), token).WithCancellation(token);
            await _bonusReelController.SpinBonusReelAsync(token).WithCancellation(token);

            var modeEngines = _modeEnginesProvider.ViewReels;
            // The cash win is computed from the icons currently on the view reels, so it must be
            // read before RestoreViewReelsAsync changes them.
            var cashWinAmount = _iconsExtractor.GetWinFromCashIcons(modeEngines);
            // Inside free spins this isolates the free-spins win earned before this round; for
            // example, FreeSpinsAmount 500 and WinAmount 120 give 380. Outside free spins it is 0.
            double freeSpinsWinAmount = _freeSpinsActiveCondition.IsSatisfied()
                ? response.FreeSpinsAmount - response.WinAmount
                : 0;

            var multiplier = _bonusReelController.GetBonusReelMultiplier();
            // Restoring the view reels starts now and runs during the win presentation. It is only
            // awaited after the end popup has closed.
            var restoreTask = _holdScatViewReelsRestorer.RestoreViewReelsAsync(token);

            _musicController.StopAllMusicWithFade();
            // Each stage returns the amount handed to the next stage: the bonus reel result goes
            // to the mega jackpot, and that result goes with the multiplier to the regular
            // jackpots.
            cashWinAmount = await _bonusReelController.ProcessWinAsync(cashWinAmount, freeSpinsWinAmount, token)
                .WithCancellation(token);
            cashWinAmount = await _jackpotHandlerController.ProcessMegaJackpotWinAsync(cashWinAmount, token);
            await _jackpotHandlerController
                .ProcessJackpotsWinAsync(_switcherConfig.RespinSlotMode, cashWinAmount, multiplier, token)
                .WithCancellation(token);

            _footer.ToBusySpin();
            _footer.SetReSpinMode(false);
            // The total shown is the whole free-spins amount inside free spins, and the response's
            // WinAmount otherwise.
            _totalWinAnimator.UpdateTotalWin(_freeSpinsActiveCondition.IsSatisfied()
                ? response.FreeSpinsAmount
                : response.WinAmount);

            // The win box gets WinboxUpdateDelay to show the new total before the music stops and
            // the end popup opens.
            await GameTimer.Wait(_regularConfig.WinboxUpdateDelay, _framePulse, token).WithCancellation(token);
            _musicController.StopAllMusic();

            await _endPopupController.ShowPopupAsync(token).WithCancellation(token);
            await restoreTask.WithCancellation(token);

            // The round returns to the mode it came from. Base-game music is restarted here only
            // during autospins.
            if (_freeSpinsActiveCondition.IsSatisfied())
            {
                _slotSwitcher.SwitchToFreeSpins(_switcherConfig.FreeSpinSlotMode);
                _musicController.PlayFreeSpinsMusic();
            }
            else
            {
                _slotSwitcher.SwitchToRegular(_switcherConfig.RegularSlotMode);

                if (_slotStateProvider.IsAutospins)
                {
                    _musicController.PlayBaseGameMusic();
                }
            }

            _footer.ToBusySpin();
            _stickyController.UnStickIcons();

            _eventAggregator.SendMessageAsync<End>();

            // Publishes the final win with the same amount choice as the footer total above.
            _eventAggregator.SendMessageAsync(new TelmeRia.Shared.Slot.Events.SlotEvents.Win(
                _freeSpinsActiveCondition.IsSatisfied()
                    ? (long)response.FreeSpinsAmount
                    : response.WinAmount,
                0));
        }
    }
}
