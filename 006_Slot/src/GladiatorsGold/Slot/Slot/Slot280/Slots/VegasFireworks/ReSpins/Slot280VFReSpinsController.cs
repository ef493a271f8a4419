/*
 * Runs the Vegas Fireworks re-spin feature through its stages: start, recovery after reconnect,
 * each spin, retrigger and end. BeginAsync and RecoveryAsync read the base, free-spins and re-spin
 * modes from a spin response. They copy reels into the re-spin mode and switch to it. Which path
 * they take depends on whether the free-spins condition is satisfied. PreProcessAsync starts a
 * spin, and ProcessAsync stops it and sticks newly landed chips. EndAsync pays out the stuck chips
 * and jackpots, then returns to free spins or the base game. The sticky-icons controller keeps the
 * stuck chips across all these calls until UnstickIcons runs at the end.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.StickyIcons;
using Monosyne;
using Slots.Common;
using Slots.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using XLog;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot4;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Slot.Slot280.Config.Respin;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot280.Jackpot;
using TelmeRia.Slot.Slot.Slot280.Music;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.SelectGame;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using TelmeRia.Slot.Slot.Slot280.ReSpins;
using TelmeRia.Slot.Slot.Slot280.ReSpins.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.ReSpins
{
    /// <summary>
    /// Specialises the Slot280 re-spin base for the single mode ReSpinsMode4. It adds sticky icons,
    /// lights, a counter panel and a start popup on top of the base dependencies.
    /// </summary>
    internal class Slot280VFReSpinsController : Slot280ReSpinsControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot280VFReSpinsController));
        private readonly ISlot280RespinConfig _respinConfig;
        private readonly IRespinPanelController _counterPanel;
        private readonly IReSpinsStartPopupController _startPopupController;
        private readonly ISlot280VFStickyIconsController _stickyIconsController;
        private readonly IRespinLightsController _lightsController;
        /// <summary>
        /// Chooses between super free-spins music and regular free-spins music when EndAsync
        /// returns to free spins.
        /// </summary>
        private readonly ICondition  _activeSuperFreeSpinsCondition;
        /// <summary>
        /// Chooses the path in BeginAsync, RecoveryAsync and EndAsync. It is evaluated again at
        /// each call rather than cached.
        /// </summary>
        private readonly ICondition _freeSpinsActiveCondition;
        /// <summary>
        /// Built once from the Slot4 jackpot icon ids and passed to the jackpot controller in
        /// EndAsync.
        /// </summary>
        private readonly JackpotIconsProvider _jackpotIconsProvider;
        public Slot280VFReSpinsController(
            IFramePulse framePulse,
            ISpinStopFooter footer,
            ISlot280TotalWinAnimator totalWinAnimator,
            Slot280ReelCopier reelCopier,
            IEventAggregator eventAggregator,
            ISlot280SlotSwitcherController switcher,
            Slot280BaseGameModeHolder baseGameModeHolder,
            Slot280FreeSpinsModeHolder freeSpinsModeHolder,
            Slot280ReSpinsModeHolder reSpinsModeHolder,
            Slot280SelectGameController selectGameController,
            IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider,
            IReSpinsEndPopupController endPopupController,
            Slot280ReSpinsActionProvider actionProvider,
            Slot280JackpotController jackpotController,
            Slot280GameMusicController musicController,
            ISlotStateProvider slotStateProvider,
            ISlot280RespinConfig respinConfig,
            IRespinPanelController counterPanel,
            ISlot280Slot4IconsConfig slot4IconsConfig,
            IReSpinsStartPopupController startPopupController,
            ISlot280VFStickyIconsController stickyIconsController,
            IRespinLightsController lightsController,
            IConditionProvider conditionProvider
            )
            : base(
                framePulse,
                footer,
                totalWinAnimator,
                reelCopier,
                eventAggregator, 
                switcher, 
                baseGameModeHolder, 
                freeSpinsModeHolder,
                reSpinsModeHolder,
                selectGameController,
                responseProvider, 
                startGameResponseProvider,
                endPopupController, 
                actionProvider, 
                jackpotController, 
                musicController,
                slotStateProvider
                )
        {
            _respinConfig = respinConfig;
            _counterPanel = counterPanel;
            _startPopupController = startPopupController;
            _stickyIconsController = stickyIconsController;
            _lightsController = lightsController;

            // Conditions are looked up by string name, so these names must match the conditions
            // the provider registers.
            _activeSuperFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsActive");
            _freeSpinsActiveCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsActive");
            _jackpotIconsProvider = new JackpotIconsProvider(
                slot4IconsConfig.JackpotIconsIds
            );
        }
        /// <summary>
        /// Only one re-spin mode is handled by this controller.
        /// </summary>
        protected override IEnumerable<Slot280GameMode> GetRespinModes()
        {
            yield return Slot280GameMode.ReSpinsMode4;
        }
        public override async Task BeginAsync(CancellationToken token)
        {

            SpinResponse response = _responseProvider.Current;

            Slot280GameMode bgMode = _baseGameModeHolder.GetModeFromServerResponse(response);
            Slot280GameMode fsMode = _freeSpinsModeHolder.GetModeFromServerResponse(response);
            Slot280GameMode rsMode = _reSpinsModeHolder.GetModeFromServerResponse(response);

            // The same zone index is passed to CopyReels here and in EndAsync, so the reels are
            // copied in and back out for one zone.
            int slotIndex = response.GetGameZoneWinIndexFeature().Index;

            Log.Info($"BeginReSpinsAsync: bgMode={bgMode}, rsMode={rsMode}, slotIndex={slotIndex}");

            // Checked before any visual change, so a token cancelled earlier leaves the screen
            // untouched.
            token.ThrowIfCancellationRequested();

            _selectGameController.SetSelectGameButtonVisible(false);

            // The returned task is not awaited, so the steps below do not wait for the Start
            // handlers.
            _eventAggregator.SendMessageAsync<Start>();

            // Icons are stuck first, then fireworks are prepared and shown, then lights turn on.
            await _stickyIconsController.StickIconsAsync(token).WithCancellation(token);

            await _stickyIconsController.PrepareFireworksAsync(token).WithCancellation(token);
            _stickyIconsController.ShowFireworks();

            _lightsController.ShowLights();

            // In free spins, the switch is immediate and music stops without a fade. In the base
            // game, the footer win is reset, music fades and the animated switch is awaited.
            if(_freeSpinsActiveCondition.IsSatisfied())
            {
                _reelCopier.CopyReels(fsMode, rsMode, slotIndex);
                _switcher.ActivateReSpins(fsMode, rsMode);

                _musicController.StopAllMusic();
            }
            else
            {
                // The footer win is reset only on this branch, so the footer keeps its win when
                // re-spins start from free spins.
                _footer.ResetWin();
                _reelCopier.CopyReels(bgMode, rsMode, slotIndex);
                _musicController.StopAllMusicWithFade();

                await _switcher.ActivateReSpinsAsync(bgMode, rsMode, token);
            }

            // The popup is awaited before the footer turns busy and re-spin music starts.
            await _startPopupController.ShowPopupAsync(token).WithCancellation(token);
            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);

            _musicController.PlayReSpinsMusic();

            // Shows the full ReSpinCount here; PreProcessAsync later shows one less while a spin
            // runs.
            _counterPanel.UpdateCounter(response.ReSpinCount);
            _counterPanel.Show();

            await _stickyIconsController.ShowExplosionsAsync(token).WithCancellation(token);
        }
        /// <summary>
        /// Rebuilds the re-spin screen after reconnect. It uses the start-game response, not the
        /// current spin response.
        /// </summary>
        public override async Task RecoveryAsync(CancellationToken token)
        {
            // Start Game response to use up to date ReSpins information.
            SpinResponse response = _startGameResponseProvider.Response.SpinResponse;

            Slot280GameMode bgMode = _baseGameModeHolder.GetModeFromServerResponse(response);
            Slot280GameMode fsMode = _freeSpinsModeHolder.GetModeFromServerResponse(response);
            Slot280GameMode rsMode = _reSpinsModeHolder.GetModeFromServerResponse(response);

            Log.Info($"RecoveryReSpinsAsync: rsMode={rsMode}");

            token.ThrowIfCancellationRequested();

            // Restores the free-spins footer from the response: the win is FreeSpinsAmount, and
            // the counter shows FreeSpins.Count out of TotalFreeSpins.
            if(_freeSpinsActiveCondition.IsSatisfied())
            {
                _footer.SetWin((long)response.FreeSpinsAmount, 0);
                _footer.SetFreeSpinMode(true);
                _footer.SetFreeSpinsCounter(response.FreeSpins.Count, response.TotalFreeSpins);

                // No zone index is passed during recovery, unlike in BeginAsync.
                _reelCopier.CopyReels(fsMode, rsMode);
            }
            else
            {
                _reelCopier.CopyReels(bgMode, rsMode);
            }

            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);

            // Both the source and target modes are the re-spin mode, and the switch is immediate
            // with no await.
            _switcher.ActivateReSpins(rsMode, rsMode);

            _counterPanel.UpdateCounter(response.ReSpinCount);
            _counterPanel.Show();

            _selectGameController.SetSelectGameButtonVisible(false);

            _musicController.PlayReSpinsMusic();

            // Recovery only re-sticks icons and lights them. Unlike BeginAsync, it does not
            // prepare fireworks or show explosions.
            await _stickyIconsController.StickIconsAsync(token).WithCancellation(token);

            _lightsController.ShowLights();

            // Start is sent last, after the screen is restored, and is not awaited.
            _eventAggregator.SendMessageAsync<Start>();
        }
        /// <summary>
        /// Decrements the counter before the spin starts; for example, ReSpinCount 3 shows 2.
        /// Returns the spin task directly without awaiting it.
        /// </summary>
        public override Task PreProcessAsync(CancellationToken token)
        {
            _counterPanel.UpdateCounter(_responseProvider.Current.ReSpinCount - 1);
            return _actionProvider.SpinAsync(token);
        }
        /// <summary>
        /// Fireworks are prepared before the reels stop. New chips are stuck only after the stop,
        /// and explosions follow them.
        /// </summary>
        public override async Task ProcessAsync(CancellationToken token)
        {
            await _stickyIconsController.PrepareFireworksAsync(token).WithCancellation(token);
            await _actionProvider.StopAsync(token).WithCancellation(token);

            _lightsController.ShowLights();

            await _stickyIconsController.StickNewIconsAsync(token).WithCancellation(token);

            await _stickyIconsController.ShowExplosionsAsync(token).WithCancellation(token);

            // Reports the current response's WinAmount without awaiting the handlers.
            _eventAggregator.SendMessageAsync(new Update(_responseProvider.Current.WinAmount));
        }
        /// <summary>
        /// Resets the counter to the full ReSpinCount, then waits RespinRetriggerDelay on the frame
        /// pulse.
        /// </summary>
        public override Task RetriggerAsync(CancellationToken token)
        {
            _counterPanel.UpdateCounter(_responseProvider.Current.ReSpinCount);
            return GameTimer.Wait(_respinConfig.RespinRetriggerDelay, _framePulse, token);
        }
        public override async Task EndAsync(CancellationToken token)
        {
            SpinResponse response = _responseProvider.Current;

            Slot280GameMode bgMode = _baseGameModeHolder.GetModeFromServerResponse(response);
            Slot280GameMode fsMode = _freeSpinsModeHolder.GetModeFromServerResponse(response);
            Slot280GameMode rsMode = _reSpinsModeHolder.GetModeFromServerResponse(response);

            int slotIndex = response.GetGameZoneWinIndexFeature().Index;

            _footer.ToBusySpin();
            _footer.SetReSpinMode(false);

            _lightsController.HideLights();

            _musicController.StopAllMusicWithFade();

            // The stuck chips are paid before jackpots. Both read state that UnstickIcons clears
            // later, so they must run first.
            await _stickyIconsController.WinAsync(token).WithCancellation(token);

            await _jackpotController.ProcessJackpotsWinAsync(rsMode, _jackpotIconsProvider, token).WithCancellation(token);

            // In free spins, the win shown is the accumulated FreeSpinsAmount cast to long;
            // otherwise it is this response's WinAmount.
            long winAmount = _freeSpinsActiveCondition.IsSatisfied() ? (long)response.FreeSpinsAmount : response.WinAmount;
            await _endPopupController.ShowPopupAsync(token).WithCancellation(token);

            // The total win is updated after the popup closes, then the code waits
            // RespinWinboxUpdateDelay before hiding the counter.
            _totalWinAnimator.UpdateTotalWin(winAmount);

            await GameTimer.Wait(_respinConfig.RespinWinboxUpdateDelay, _framePulse, token).WithCancellation(token);

            _counterPanel.Hide();

            if (_freeSpinsActiveCondition.IsSatisfied())
            {
                _reelCopier.CopyReels(rsMode, fsMode);
                _switcher.ActivateFreeSpins(rsMode, fsMode);

                // Picks super or regular free-spins music from the second condition.
                if(_activeSuperFreeSpinsCondition.IsSatisfied())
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
                _reelCopier.CopyReels(rsMode, bgMode, slotIndex);
                // The base-game switch is awaited before the select-game button reappears and the
                // Win event is sent.
                await _switcher.ActivateBaseGameAsync(rsMode, bgMode, token);

                _selectGameController.SetSelectGameButtonVisible(true);

                // Sent synchronously, and only when returning to the base game.
                _eventAggregator.SendMessage(new SlotEvents.Win(winAmount, 0));

                // Base-game music resumes here only during autospins.
                if(_slotStateProvider.IsAutospins)
                {
                    _musicController.PlayBaseGameMusic();
                }
            }

            // Clears both the sticky visuals and the recorded chips, so the next feature starts
            // empty.
            _stickyIconsController.UnstickIcons();
          
            _eventAggregator.SendMessageAsync<End>();
            // The footer is put into the busy-spin state again after End is sent.
            _footer.ToBusySpin();
        }
    }
}
