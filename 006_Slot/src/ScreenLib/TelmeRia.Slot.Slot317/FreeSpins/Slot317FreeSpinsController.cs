/*
 * Drives the free-spin feature through four entry points: start, retrigger, end and recovery after
 * reload. Each reads the relevant spin response, shows the matching popup where one applies,
 * broadcasts free-spin count events, switches the slot between the regular and free-spin modes
 * taken from the switcher config and changes the music. The hold-scat controller's progress is
 * reset when free spins begin. The hold-scat reel restorer puts the regular view reels back when
 * free spins end.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using System.Threading.Tasks;
using System.Threading;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using Slots.Common;
using TelmeRia.Core.EventArgs.FreeSpins;
using Monosyne;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic;
using TelmeRia.Shared.Slot.Events;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot317.FreeSpins
{
    internal class Slot317FreeSpinsController : IFreeSpinsController
    {
        private readonly IFramePulse _framePulse;
        private readonly ISpinStopFooter _footer;
        private readonly Slot317RegularConfig _regularConfig;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISlotSwitcherControllerWithModes _slotSwitcher;
        private readonly ISlotSwitcherModesEngineConfig _switcherConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IFreeSpinStartPopupController _freeSpinStartPopupController;
        private readonly IFreeSpinReTriggerPopupController _freeSpinsReTriggerController;
        private readonly IFreeSpinEndPopupController _freeSpinsEndController;
        private readonly WinLineActionFactory _winLineActionFactory;
        private readonly Slot305GameMusicController _musicController;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly Slot317HoldScatFeatureController _holdScatFeatureController;
        private readonly Slot317HoldScatViewReelsRestorer _holdScatViewReelsRestorer;

        public Slot317FreeSpinsController(IFramePulse framePulse,
                                        ISpinStopFooter footer,
                                        Slot317RegularConfig regularConfig,
                                        IEventAggregator eventAggregator,
                                        ISlotSwitcherControllerWithModes slotSwitcher,
                                        ISlotSwitcherModesEngineConfig switcherConfig,
                                        IResponseProvider<SpinResponse> responseProvider,
                                        IStartGameResponseProvider startGameResponseProvider,
                                        IFreeSpinStartPopupController freeSpinStartPopupController,
                                        IFreeSpinReTriggerPopupController freeSpinsReTriggerController,
                                        IFreeSpinEndPopupController freeSpinsEndController,
                                        WinLineActionFactory winLineActionFactory,
                                        Slot305GameMusicController musicController,
                                        ISlotStateProvider slotStateProvider,
                                        Slot317HoldScatFeatureController holdScatFeatureController,
                                        Slot317HoldScatViewReelsRestorer holdScatViewReelsRestorer)
        {
            _framePulse = framePulse;
            _footer = footer;
            _regularConfig = regularConfig;
            _eventAggregator = eventAggregator;
            _slotSwitcher = slotSwitcher;
            _switcherConfig = switcherConfig;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _freeSpinStartPopupController = freeSpinStartPopupController;
            _freeSpinsReTriggerController = freeSpinsReTriggerController;
            _freeSpinsEndController = freeSpinsEndController;
            _winLineActionFactory = winLineActionFactory;
            _musicController = musicController;
            _slotStateProvider = slotStateProvider;
            _holdScatFeatureController = holdScatFeatureController;
            _holdScatViewReelsRestorer = holdScatViewReelsRestorer;
        }

        /// <summary>
        /// The popup is awaited before Started is sent and the mode is switched, so counters and
        /// reels change only after the popup is closed. Messages sent with SendMessageAsync are not
        /// awaited.
        /// </summary>
        public async Task BeginFreeSpinsAsync(CancellationToken token)
        {
            SpinResponse response = _responseProvider.Current;
            // Null payload: the message type alone carries the signal.
            _eventAggregator.SendMessageAsync<SlotEvents.FreeSpinInResult>(null);
            _musicController.StopAllMusicWithFade();
            await _freeSpinStartPopupController.ShowPopupAsync(token);
            // previousFreeSpins is 0 because this is a fresh start; the total comes from the
            // response captured before the popup, while the count and mode id are read from
            // Current again.
            _eventAggregator.SendMessageAsync(new Core.EventArgs.FreeSpins.Started(previousFreeSpins: 0, totalFreeSpins: response.TotalFreeSpins, currentFreeSpins: _responseProvider.Current.FreeSpins.Count, freeSpinModeId: _responseProvider.Current.freeSpinModeId));
            _slotSwitcher.SwitchToFreeSpins(_switcherConfig.FreeSpinSlotMode);
            _musicController.PlayFreeSpinsMusic();
            // Resets hold-scat progress so progress from earlier play does not carry into the
            // session.
            _holdScatFeatureController.ResetProgress();
            // Waits FsCounterUpdateDelay (500 by default) before returning to the caller.
            await GameTimer.Wait(_regularConfig.FsCounterUpdateDelay, _framePulse, token);
        }

        /// <summary>
        /// Reads Current before the popup, so the counts sent afterwards come from that snapshot.
        /// </summary>
        public async Task RetriggerFreeSpinsAsync(CancellationToken token)
        {
            SpinResponse response = _responseProvider.Current;
            await _freeSpinsReTriggerController.ShowPopupAsync(token);
            // The multiplier sent is one above the response value: an IncreasingFreeSpinMultiplier
            // of 2 is sent as 3.
            _eventAggregator.SendMessage(new Core.EventArgs.FreeSpins.UpdateCount(response.FreeSpins.Count,
                response.TotalFreeSpins, response.IncreasingFreeSpinMultiplier + 1));
            await GameTimer.Wait(_regularConfig.FsCounterUpdateDelay, _framePulse, token);
        }

        /// <summary>
        /// Ends the feature in this order: win lines and win box first, then the end popup while
        /// the restore state loads, then the switch back to regular mode.
        /// </summary>
        public async Task EndFreeSpinsAsync(CancellationToken token)
        {
            SpinResponse spinResponse = _responseProvider.Current;
            _footer.ToBusySpin();

            // Plays the free-spin win lines and waits for them, then waits WinboxUpdateDelay (1500
            // by default) before fading the music.
            await _framePulse.StartActionAsync(_winLineActionFactory.Create(WinLineActionType.Free), token);
            await GameTimer.Wait(_regularConfig.WinboxUpdateDelay, _framePulse, token).WithCancellation(token);
            _musicController.StopAllMusicWithFade();
            // Started without await, so the state request runs while the end popup is shown.
            Task<Slots.Common.API.Model.Machine.StartGameResponse> getRestorerStateTask =  _holdScatViewReelsRestorer.GetStateAsync(token);

            await _freeSpinsEndController.ShowPopupAsync(token).WithCancellation(token);
            // Awaited only after the popup closes, so the view reels are restored from that state
            // before Ended is sent and the slot returns to regular mode.
            Slots.Common.API.Model.Machine.StartGameResponse viewState = await getRestorerStateTask;
            _holdScatViewReelsRestorer.RestoreViewReels(viewState);

            _eventAggregator.SendMessageAsync<Core.EventArgs.FreeSpins.Ended>(null);
            _footer.ToBusySpin();
            _slotSwitcher.SwitchToRegular(_switcherConfig.RegularSlotMode);
            // Base-game music restarts here only during auto spins.
            if (_slotStateProvider.IsAutospins)
            {
                _musicController.PlayBaseGameMusic();
            }
        }

        /// <summary>
        /// Rebuilds free-spin mode after a reload from the start-game response, with no popup and
        /// no hold-scat progress reset. The setup runs synchronously, and the returned task is only
        /// the FsCounterUpdateDelay wait.
        /// </summary>
        public Task RecoveryFreeSpinsAsync(CancellationToken token)
        {
            SpinResponse response = _startGameResponseProvider.Response.SpinResponse;
            _eventAggregator.SendMessageAsync(new Core.EventArgs.FreeSpins.Started(0,
                response.TotalFreeSpins, response.FreeSpins.Count, response.freeSpinModeId));
            _footer.ToBusySpin();
            _slotSwitcher.SwitchToFreeSpins(_switcherConfig.FreeSpinSlotMode);
            _musicController.PlayFreeSpinsMusic();

            return GameTimer.Wait(_regularConfig.FsCounterUpdateDelay, _framePulse, token);
        }
    }
}
