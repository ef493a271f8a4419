/*
 * Runs the Wild Howl re-spin feature from entry to exit on top of the shared Slot280 re-spin base.
 * Entry, recovery and exit each read the base-game, free-spins and re-spin modes from one server
 * response. They copy the reel layout from the source mode into the target mode, switch the
 * visible slot, and reset the footer, music, counter panel and sticky icons. The IsFreeSpinsActive
 * condition picks the route each time: re-spins either nest inside free spins and return there, or
 * start from the base game and return to it. Per-spin work goes through the action provider, and
 * the counter panel shows the remaining re-spins.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot1;
using TelmeRia.Slot.Slot.Slot280.Config.Respin;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot280.Jackpot;
using TelmeRia.Slot.Slot.Slot280.Music;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.ReSpins;
using TelmeRia.Slot.Slot.Slot280.ReSpins.Controller;
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky;
using TelmeRia.Slot.Slot.Slot280.SelectGame;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;
using XLog;

namespace TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.ReSpins
{
    /// <summary>
    /// Fields such as _responseProvider, _footer, _switcher and _reelCopier come from the base
    /// class through the constructor chain.
    /// </summary>
    internal class Slot280WHReSpinsController : Slot280ReSpinsControllerBase
    {
        private readonly ISlot280RespinConfig _respinConfig;
        private readonly ISlot137RespinCounterPanel _counterPanel;
        protected readonly ISlot280ModeStickyIconRendererController _stickyController;
        /// <summary>
        /// Checked at entry, recovery and exit to choose between the free-spins route and the
        /// base-game route.
        /// </summary>
        private readonly ICondition _freeSpinsActiveCondition;
        /// <summary>
        /// Read only in EndAsync, to choose the music when play returns to free spins.
        /// </summary>
        private readonly ICondition _activeSuperFreeSpinsCondition;
        /// <summary>
        /// Built once and handed to the jackpot controller each time a re-spin round ends.
        /// </summary>
        private readonly JackpotIconsProvider _jackpotIconsProvider;
        
        public Slot280WHReSpinsController(IFramePulse framePulse, ISpinStopFooter footer,
            ISlot280TotalWinAnimator totalWinAnimator, Slot280ReelCopier reelCopier, IEventAggregator eventAggregator,
            ISlot280SlotSwitcherController switcher, Slot280BaseGameModeHolder baseGameModeHolder,
            Slot280FreeSpinsModeHolder freeSpinsModeHolder, Slot280ReSpinsModeHolder reSpinsModeHolder,
            Slot280SelectGameController selectGameController,
            IResponseProvider<SpinResponse> responseProvider, IStartGameResponseProvider startGameResponseProvider,
            IReSpinsEndPopupController endPopupController, Slot280ReSpinsActionProvider actionProvider,
            Slot280JackpotController jackpotController, Slot280GameMusicController musicController, ISlotStateProvider slotStateProvider,
            ISlot280RespinConfig respinConfig, ISlot137RespinCounterPanel counterPanel, ISlot280Slot1IconsConfig slot1IconsConfig,
            ISlot280ModeStickyIconRendererController stickyController, IConditionProvider conditionProvider) :
            base(framePulse, footer, totalWinAnimator, reelCopier, eventAggregator, switcher, baseGameModeHolder,
                freeSpinsModeHolder, reSpinsModeHolder, selectGameController, responseProvider, startGameResponseProvider,
                endPopupController, actionProvider, jackpotController, musicController, slotStateProvider)
        {
            _respinConfig = respinConfig;
            _counterPanel = counterPanel;
            _stickyController = stickyController;
            // Both conditions are looked up by string key, so their meaning is whatever the
            // provider registered under these keys.
            _freeSpinsActiveCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsActive");
            _activeSuperFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsActive");
            // The array holds a single entry: the jackpot icon id collection from the slot1 icons
            // config.
            _jackpotIconsProvider = new JackpotIconsProvider(new[] { slot1IconsConfig.JackpotIconsIds });
        }
        
        /// <summary>
        /// Exactly one re-spin mode is reported for this slot.
        /// </summary>
        protected override IEnumerable<Slot280GameMode> GetRespinModes()
        {
            yield return Slot280GameMode.ReSpinsMode1;
        }

        public override async Task BeginAsync(CancellationToken token)
        {
            var response = _responseProvider.Current;
            var bgMode = _baseGameModeHolder.GetModeFromServerResponse(response);
            var fsMode = _freeSpinsModeHolder.GetModeFromServerResponse(response);
            var rsMode = _reSpinsModeHolder.GetModeFromServerResponse(response);
            Log.Info($"BeginReSpinsAsync: bgMode={bgMode}, rsMode={rsMode}");
            // Checked before any visual change, so a cancelled token leaves the reels, footer and
            // music as they were.
            token.ThrowIfCancellationRequested();
            // Sticky icons are seeded before the reels are copied and switched, so icons already
            // on the grid show as sticky when the re-spin reels appear.
            _stickyController.PreStickIcons(rsMode);
            _selectGameController.SetSelectGameButtonVisible(false);
            // The Start message is sent without being awaited.
            _eventAggregator.SendMessageAsync<Start>();
            // From free spins the switch is immediate and the music stops at once, and the
            // free-spins win stays in the footer. From the base game the win is reset, the music
            // fades, and the animated switch in ActivateReSpinsAsync is awaited.
            if (_freeSpinsActiveCondition.IsSatisfied())
            {
                _reelCopier.CopyReels(fsMode, rsMode);
                _switcher.ActivateReSpins(fsMode, rsMode);
                _musicController.StopAllMusic();
            } 
            else 
            {
                _footer.ResetWin();
                _reelCopier.CopyReels(bgMode, rsMode);
                _musicController.StopAllMusicWithFade();
                await ActivateReSpinsAsync(bgMode, rsMode, token);
            }
            // Both routes join here, putting the footer into busy-spin and re-spin mode before the
            // re-spin music starts.
            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);
            _musicController.PlayReSpinsMusic();
            // BeginAsync finishes only after the counter's show animation, built from the
            // response's ReSpinCount, has played through the frame pulse.
            var action = _counterPanel.GetShowAction(response.ReSpinCount);
            await _framePulse.StartActionAsync(action, token);
        }

        /// <summary>
        /// Rebuilds the re-spin state after a reload from the start-game response rather than the
        /// current spin response, with no animated transitions.
        /// </summary>
        public override Task RecoveryAsync(CancellationToken token)
        {
            var response = _startGameResponseProvider.Response.SpinResponse;
            var bgMode = _baseGameModeHolder.GetModeFromServerResponse(response);
            var fsMode = _freeSpinsModeHolder.GetModeFromServerResponse(response);
            var rsMode = _reSpinsModeHolder.GetModeFromServerResponse(response);
            Log.Info($"RecoveryReSpinsAsync: rsMode={rsMode}");
            token.ThrowIfCancellationRequested();

            // Inside free spins the footer must be restored by hand: the win is the free-spins
            // amount and the counter shows played spins (the FreeSpins list count) against
            // TotalFreeSpins.
            if (_freeSpinsActiveCondition.IsSatisfied())
            {
                _footer.SetWin((long)response.FreeSpinsAmount);
                _footer.SetFreeSpinMode(true);
                _footer.SetFreeSpinsCounter(response.FreeSpins.Count, response.TotalFreeSpins);
                _reelCopier.CopyReels(fsMode, rsMode);
            } 
            else 
            {
                _reelCopier.CopyReels(bgMode, rsMode);
            }
            
            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);
            // Unlike BeginAsync, icons are pre-stuck here after the reel copy rather than before
            // it.
            _stickyController.PreStickIcons(rsMode);
            // rsMode is passed as both source and target, so the switch lands straight on the
            // re-spin reels without leaving the source mode.
            _switcher.ActivateReSpins(rsMode, rsMode);
            _selectGameController.SetSelectGameButtonVisible(false);
            _eventAggregator.SendMessageAsync<Start>();
            // Sets the counter directly to ReSpinCount with the flag false; PreProcessAsync and
            // RetriggerAsync pass true.
            _counterPanel.ManualUpdate(response.ReSpinCount, false);
            _musicController.PlayReSpinsMusic();
            var action = _counterPanel.GetRecoveryAction();
            // The returned task is the counter panel's recovery action, so recovery completes when
            // that action ends.
            return _framePulse.StartActionAsync(action, token);
        }

        /// <summary>
        /// Shows the counter one below the current response's ReSpinCount before the reels spin,
        /// e.g. 3 becomes 2, then returns the spin task from the action provider.
        /// </summary>
        public override Task PreProcessAsync(CancellationToken token)
        {
            _counterPanel.ManualUpdate(_responseProvider.Current.ReSpinCount - 1, true);
            return _actionProvider.SpinAsync(token);
        }

        public override async Task ProcessAsync(CancellationToken token)
        {
            // Waits for the reels to stop before the win update is sent. The cancellation wrapper
            // lets the token end the wait even if the stop task itself ignores it.
            await _actionProvider.StopAsync(token).WithCancellation(token); 
            // Sends an Update with the response's WinAmount without awaiting it.
            _eventAggregator.SendMessageAsync(new Update(_responseProvider.Current.WinAmount));
        }

        /// <summary>
        /// Plays a sequence: the counter is set back up to the response's ReSpinCount, then a pause
        /// of RespinRetriggerDelay (cast to float) before the task completes.
        /// </summary>
        public override Task RetriggerAsync(CancellationToken token)
        {
            var action = new SequenceInterval(_counterPanel.GetManualUpdateAction(_responseProvider.Current.ReSpinCount, true), 
                new DelayAction((float)_respinConfig.RespinRetriggerDelay));
            return _framePulse.StartActionAsync(action, token);
        }

        /// <summary>
        /// Closes the round in a fixed order: sticky win and counter completion, jackpot, end
        /// popup, total win, then the switch back, and finally unsticking icons and the End
        /// message.
        /// </summary>
        public override async Task EndAsync(CancellationToken token)
        {
            var response = _responseProvider.Current;
            var bgMode = _baseGameModeHolder.GetModeFromServerResponse(response);
            var fsMode = _freeSpinsModeHolder.GetModeFromServerResponse(response);
            var rsMode = _reSpinsModeHolder.GetModeFromServerResponse(response);
            // The winning game-zone index is used only on the base-game route, as the extra
            // argument of the reel copy.
            var slotIndex = response.GetGameZoneWinIndexFeature().Index;
            Log.Info($"EndReSpinsAsync: bgMode={bgMode}, fsMode={fsMode}, rsMode={rsMode}, slotIndex={slotIndex}");
            token.ThrowIfCancellationRequested();

            // The sticky-icon win animation and the counter's completion action run in parallel,
            // and both must finish before the footer changes.
            await Task.WhenAll(_stickyController.PlayWinAnimationAsync(rsMode, token),
                _framePulse.StartActionAsync(_counterPanel.GetCompleteAction(), token)).WithCancellation(token);

            _footer.ToBusySpin();
            _footer.SetReSpinMode(false);
            _musicController.StopAllMusicWithFade();
            // The jackpot is processed after the music fade starts, and the end popup is shown
            // only after the jackpot task completes.
            await ProcessJackpotWinAsync(rsMode, token).WithCancellation(token);
            await _endPopupController.ShowPopupAsync(token).WithCancellation(token);
            
            // Inside free spins the total shown is the accumulated FreeSpinsAmount; otherwise it
            // is this spin's WinAmount.
            var winAmount = _freeSpinsActiveCondition.IsSatisfied() ? (long)response.FreeSpinsAmount : response.WinAmount;
            _totalWinAnimator.UpdateTotalWin(winAmount);
            // The condition is checked again here rather than reusing the earlier result.
            if (_freeSpinsActiveCondition.IsSatisfied())
            {
                // Returning to free spins uses an immediate switch, and the music follows the
                // super-free-spins condition.
                _reelCopier.CopyReels(rsMode, fsMode);
                _switcher.ActivateFreeSpins(rsMode, fsMode);
                if (_activeSuperFreeSpinsCondition.IsSatisfied())
                {
                    _musicController.PlaySuperFreeSpinsMusic();
                }
                else
                {
                    _musicController.PlayFreeSpinsMusic();
                }
            } 
            else 
            {
                // Returning to the base game copies the reels using the win slot index, and the
                // animated switch is awaited before the select-game button comes back.
                _reelCopier.CopyReels(rsMode, bgMode, slotIndex);
                await _switcher.ActivateBaseGameAsync(rsMode, bgMode, token);
                _selectGameController.SetSelectGameButtonVisible(true);
                // Unlike the other messages here, Win is sent with the synchronous SendMessage.
                _eventAggregator.SendMessage(new Win(winAmount, 0));
                // Base-game music is restarted here only during autospins.
                if (_slotStateProvider.IsAutospins)
                {
                    _musicController.PlayBaseGameMusic();
                }
            }
            _footer.ToBusySpin();
            // Icons are unstuck only after the switch, so they stay drawn through the transition.
            _stickyController.UnStickIcons();
            _eventAggregator.SendMessageAsync<End>();
        }

        /// <summary>
        /// Virtual hook for the jackpot step; by default the jackpot controller receives the
        /// re-spin mode and the icon provider built in the constructor.
        /// </summary>
        protected virtual Task ProcessJackpotWinAsync(Slot280GameMode mode, CancellationToken token)
        {
            return _jackpotController.ProcessJackpotsWinAsync(mode, _jackpotIconsProvider, token);
        }

        /// <summary>
        /// Virtual hook for the animated entry switch, used only on the base-game route of
        /// BeginAsync.
        /// </summary>
        protected virtual Task ActivateReSpinsAsync(Slot280GameMode from, Slot280GameMode to, CancellationToken token)
        {
            return _switcher.ActivateReSpinsAsync(from, to, token);
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot280WHReSpinsController));
    }
}
