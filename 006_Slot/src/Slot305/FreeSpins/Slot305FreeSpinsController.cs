/*
 * Runs the free-spin feature for the Slot305 game: entering it, adding spins, leaving it, and
 * restoring it when a saved session resumes. Each step follows the same pattern of popup, messages
 * on the shared event aggregator, engine switch through the slot switcher, and music change. Entry
 * and recovery both send a Started message and switch to the free-spin engines, but only entry
 * shows a start popup. Recovery reads the start-game response instead of the current spin
 * response. Entry, retrigger and recovery all end by waiting FsCounterUpdateDelay frames of the
 * frame pulse, so the caller resumes only after the counter has had time to update.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Footer;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot305.Animations.Actions;
using TelmeRia.Slot.Slot.Slot305.Config;
using TelmeRia.Slot.Slot.Slot305.ReSpins.IconSetter;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using Monosyne;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot305.FreeSpins
{
    internal class Slot305FreeSpinsController : IFreeSpinsController
    {
        private readonly IFramePulse _framePulse;
        private readonly ISpinStopFooter _footer;
        private readonly Slot305RegularConfig _regularConfig;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISlotSwitcherController _slotSwitcher;
        private readonly Slot305IconsSetter _iconsSetter;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IFreeSpinStartPopupController _freeSpinStartPopupController;
        private readonly IFreeSpinReTriggerPopupController _freeSpinsReTriggerController;
        private readonly IFreeSpinEndPopupController _freeSpinsEndController;
        private readonly Slot305ActionProvider _winActionProvider;
        private readonly Slot305GameMusicController _musicController;
        private readonly ISlotStateProvider _slotStateProvider;

        public Slot305FreeSpinsController(IFramePulse framePulse,
            ISpinStopFooter footer,
            Slot305RegularConfig regularConfig, 
            IEventAggregator eventAggregator,
            ISlotSwitcherController slotSwitcher,
            Slot305IconsSetter iconsSetter,
            IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider,
            IFreeSpinStartPopupController freeSpinStartPopupController,
            IFreeSpinReTriggerPopupController freeSpinsReTriggerController,
            IFreeSpinEndPopupController freeSpinsEndController,
            Slot305ActionProvider winActionProvider, 
            Slot305GameMusicController musicController,
            ISlotStateProvider slotStateProvider)
        {
            _framePulse = framePulse;
            _footer = footer;
            _regularConfig = regularConfig;
            _eventAggregator = eventAggregator;
            _slotSwitcher = slotSwitcher;
            _iconsSetter = iconsSetter;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _freeSpinStartPopupController = freeSpinStartPopupController;
            _freeSpinsReTriggerController = freeSpinsReTriggerController;
            _freeSpinsEndController = freeSpinsEndController;
            _winActionProvider = winActionProvider;
            _musicController = musicController;
            _slotStateProvider = slotStateProvider;
        }

        /// <summary>
        /// The spin response is read before the popup is awaited, so TotalFreeSpins comes from the
        /// response that triggered the feature.
        /// </summary>
        public async Task BeginFreeSpinsAsync(CancellationToken token)
        {
            var response = _responseProvider.Current;
            // The send is not awaited, so fading the music and showing the popup do not wait for
            // it.
            _eventAggregator.SendMessageAsync<FreeSpinInResult>();
            _musicController.StopAllMusicWithFade();
            await _freeSpinStartPopupController.ShowPopupAsync(token);
            // The first Started argument is 0; the remaining count and the mode id are read from
            // Current again after the popup closes.
            _eventAggregator.SendMessageAsync(new Started(0, response.TotalFreeSpins, _responseProvider.Current.FreeSpins.Count, _responseProvider.Current.freeSpinModeId));

            // The switch to the free-spin engines happens only after the start popup has been
            // dismissed.
            _slotSwitcher.SwitchToFreeSpins();
            _musicController.PlayFreeSpinsMusic();
            await GameTimer.Wait(_regularConfig.FsCounterUpdateDelay, _framePulse, token);
        }

        /// <summary>
        /// Shows the retrigger popup first and only then updates the counter with the new totals.
        /// </summary>
        public async Task RetriggerFreeSpinsAsync(CancellationToken token)
        {
            var response = _responseProvider.Current;
            await _freeSpinsReTriggerController.ShowPopupAsync(token);
            // Unlike the footer sender, the full FreeSpins.Count is sent here, not the count minus
            // one; the multiplier is still sent plus one.
            _eventAggregator.SendMessage(new UpdateCount(response.FreeSpins.Count, response.TotalFreeSpins, response.IncreasingFreeSpinMultiplier + 1));
            await GameTimer.Wait(_regularConfig.FsCounterUpdateDelay, _framePulse, token);
        }

        /// <summary>
        /// Tears down free spins in a fixed order: footer busy, final win lines, winbox delay,
        /// music fade, end popup, Ended message, switch to regular engines, base icons restored.
        /// </summary>
        public async Task EndFreeSpinsAsync(CancellationToken token)
        {
            var response = _responseProvider.Current;
            _footer.ToBusySpin();

            await _winActionProvider.PlayFreeSpinsWinLinesAsync(token);
            // WithCancellation lets the token end this await, and the end popup below, even if the
            // awaited task itself does not stop.
            await GameTimer.Wait(_regularConfig.WinboxUpdateDelay, _framePulse, token).WithCancellation(token);

            _musicController.StopAllMusicWithFade();
            await _freeSpinsEndController.ShowPopupAsync(token).WithCancellation(token);
            _eventAggregator.SendMessageAsync<Ended>();

            _footer.ToBusySpin();
            _slotSwitcher.SwitchToRegular();
            // The base-game icon set is restored only after the switch to the regular engines.
            _iconsSetter.SetBaseGameIcons();

            // Base-game music restarts here only while autospins are active; otherwise no music is
            // started by this method.
            if (_slotStateProvider.IsAutospins)
            {
                _musicController.PlayBaseGameMusic();
            }
        }

        /// <summary>
        /// Not async: the method returns the timer task directly, so the caller awaits only the
        /// final delay.
        /// </summary>
        public Task RecoveryFreeSpinsAsync(CancellationToken token)
        {
            // Recovery uses the spin response saved in the start-game response, since no new spin
            // has run yet.
            var response = _startGameResponseProvider.Response.SpinResponse;
            _eventAggregator.SendMessageAsync(new Started(0, response.TotalFreeSpins, response.FreeSpins.Count, response.freeSpinModeId));

            _footer.ToBusySpin();
            _slotSwitcher.SwitchToFreeSpins();
            _musicController.PlayFreeSpinsMusic();
            return GameTimer.Wait(_regularConfig.FsCounterUpdateDelay, _framePulse, token);
        }
    }
}
