/*
 * Moves the game from the spin that triggered re-spins into re-spin mode. It idles the genie,
 * announces the start and clears overlapping icons. It then posts a win or reset event depending
 * on whether the current response carries free spins. Next it updates progress, switches the slot
 * to re-spins, clears the reels, places the sticky trigger icons and sets the indicator. All data
 * comes from the current SpinResponse, so that response must already hold the re-spin trigger
 * state. The awaited steps run strictly in order, and a final wait keeps the task open before it
 * completes.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Slot.Slot348.Genie;
using TelmeRia.Slot.Slot.Slot348.FreeSpins;
using TelmeRia.Slot.Slot.Slot348.Progress;
using TelmeRia.Slot.Slot.Slot348.Progress.Events;
using TelmeRia.Slot.Slot.Slot348.Progress.Panel;
using TelmeRia.Slot.Slot.Slot348.ReSpins.StickyIcons;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Monosyne;
using Slots.Common;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot348.ReSpins.Workers
{
    internal class Slot348BeginReSpinsWorker : IWorker
    {
        private readonly ReelEngineOverlappingIconsController                            _overlappingIconsController;
        private readonly IResponseProvider<SpinResponse>                                 _responseProvider;
        private readonly ISlot348ReSpinStickyController                                  _stickyController;
        private readonly ISlot348IndicatorController                                     _indicatorController;
        private readonly IWalkingIconsController                                         _walkingIconsController;
        private readonly ISlotSwitcherController                                         _switcherController;
        private readonly ISpinProgressController                                         _progressController;
        private readonly Slot348GenieController                                          _genieController;
        private readonly Slot348ReelsModifier                                            _reelsModifier;
        private readonly IEventAggregator                                                _eventAggregator;
        private readonly IFramePulse                                                     _framePulse;

        public Slot348BeginReSpinsWorker(ISlotSwitcherController             switcherController,
                                         ISpinProgressController             progressController,
                                         ISlot348IndicatorController         indicatorController,
                                         IResponseProvider<SpinResponse>     responseProvider,
                                         IEventAggregator                    eventAggregator,
                                         ISlot348ReSpinStickyController      stickyController,
                                         IWalkingIconsController             walkingIconsController,
                                         IFramePulse                         framePulse,
                                         Slot348ReelsModifier                reelsModifier,
                                         Slot348GenieController              genieController,
                                         ReelEngineOverlappingIconsController overlappingIconsController)
        {
            _switcherController = switcherController;
            _progressController = progressController;
            _indicatorController = indicatorController;
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
            _stickyController = stickyController;
            _walkingIconsController = walkingIconsController;
            _framePulse = framePulse;
            _reelsModifier = reelsModifier;
            _genieController = genieController;
            _overlappingIconsController = overlappingIconsController;
        }

        /// <summary>
        /// Awaited steps run in sequence, so each later call sees the state left by the one before
        /// it; a cancelled token is passed through to every awaited call.
        /// </summary>
        public async Task DoWorkAsync(CancellationToken token)
        {
            // The genie is idled before the Start message goes out, so it is already idle when the
            // re-spin start is announced.
            _genieController.OnIdleGenie();
            _eventAggregator.SendMessage<Start>();
            
            // Overlapping icons are cleared first, so none of them remain over the reels during
            // re-spins.
            _overlappingIconsController.Clear();

            // FreeSpins.Count picks the event. Zero sends a reset event. Any other count sends a
            // win event carrying FreeSpinsAmount, so a response with two free-spin entries posts
            // Slot348ReSpinWinEvent with its FreeSpinsAmount. Neither send is awaited, so the
            // steps below start without waiting for handlers.
            if (_responseProvider.Current.FreeSpins.Count == 0)
            {
                _eventAggregator.SendMessageAsync(new Slot348ReSpinResetWinEvent());
            }
            else
            {
                _eventAggregator.SendMessageAsync(new Slot348ReSpinWinEvent(_responseProvider.Current.FreeSpinsAmount));
            }

            // Awaited before walking icons are removed and the mode switches, so the progress
            // update finishes first.
            await _progressController.UpdateStateAsync(token, true);
            _walkingIconsController.RemoveIcons();
            _switcherController.SwitchToReSpins();
            // The reels are cleared after the switch to re-spins and before sticky icons are
            // added, so the trigger icons are placed onto emptied reels.
            _reelsModifier.ClearReels();
            // Adds one sticky icon per re-spin trigger icon and completes only when all of them
            // are created.
            await _stickyController.SetStickyIconsAsync(token);
            InitIndicator();
            // A fixed 1000 wait driven by the frame pulse, so the worker finishes after the
            // indicator is set and the icons are shown.
            await GameTimer.Wait(1000,_framePulse, token);
        }

        /// <summary>
        /// Puts the indicator into re-spin mode first, then shows ReSpinCount from the current
        /// response; the recovery worker uses the same pair.
        /// </summary>
        private void InitIndicator()
        {
            _indicatorController.ToReSpins();
            _indicatorController.UpdateReSpinsCounter(_responseProvider.Current.ReSpinCount);
        }
    }
}
