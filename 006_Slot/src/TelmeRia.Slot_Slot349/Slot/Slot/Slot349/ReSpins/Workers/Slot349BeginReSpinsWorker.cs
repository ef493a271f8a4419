/*
 * Prepares the game for a re-spin round. The footer enters re-spin mode in busy-stop state with
 * its win cleared, and the indicator shows the re-spin count from the current spin response. For
 * modes above the regular re-spin mode, the jackpot dial is reset and reinitialised. The worker
 * then clears the reel state, broadcasts the re-spin Start event, switches the slot engine to the
 * response's re-spin mode id and refreshes the fake reels. It finishes by running sticky icon
 * processing and scatter pot setup together. Every decision reads the response provider's current
 * response.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot349.Configs;
using TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Controller;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Dial;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Icons;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Indicator;
using Slots.Common;

// ReSharper disable CheckNamespace
// ReSharper disable IdentifierTypo

namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Workers
{
    public class Slot349BeginReSpinsWorker : IWorker
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly ISpinStopFooter _footer;
        private readonly IFakeReelsController _fakeReelsController;
        private readonly Slot349ReSpinReelStateController _reSpinsReelStateController;
        private readonly ISlot349StickyIconProcessor _stickyIconProcessor;
        private readonly Slot349FreeSpinScatsController _scatsController;
        private readonly ISlot349ReSpinIndicatorController _indicatorController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot349JackpotDialController _dialController;
        private readonly Slot349Config _config;

        public Slot349BeginReSpinsWorker(
            IEventAggregator eventAggregator,
            IMultiModeSlotSwitcher slotSwitcher,
            ISpinStopFooter footer,
            IFakeReelsController fakeReelsController,
            Slot349ReSpinReelStateController reSpinsReelStateController,
            ISlot349StickyIconProcessor stickyIconProcessor,
            Slot349FreeSpinScatsController scatsController,
            ISlot349ReSpinIndicatorController indicatorController,
            IResponseProvider<SpinResponse> responseProvider,
            Slot349JackpotDialController dialController,
            Slot349Config config)
        {
            _eventAggregator = eventAggregator;
            _slotSwitcher = slotSwitcher;
            _footer = footer;
            _fakeReelsController = fakeReelsController;
            _reSpinsReelStateController = reSpinsReelStateController;
            _stickyIconProcessor = stickyIconProcessor;
            _scatsController = scatsController;
            _indicatorController = indicatorController;
            _responseProvider = responseProvider;
            _dialController = dialController;
            _config = config;
        }

        /// <summary>
        /// The returned task completes only when both the sticky-icon task and the scatter-pot task
        /// have finished. All the synchronous steps above run before either task is created.
        /// </summary>
        public Task DoWorkAsync(CancellationToken token)
        {
            _footer.SetReSpinMode(true);
            _footer.ToBusyStop();
            _footer.ResetWin();
            _indicatorController.UpdateReSpinsCounter(_responseProvider.Current.ReSpinCount);
            // Mode ids are compared as numbers. Any id greater than the regular re-spin id gets a
            // fresh dial, while the regular id itself skips this block.
            if (_responseProvider.Current.ReSpinModeId > _config.ParamsConfig.RegularReSpinModeId)
            {
                // The dial is reset before its values are initialised.
                _dialController.ResetDial(token);
                _dialController.InitValues();
            }

            // Reel state is cleared before Start is sent and before the engine switch.
            _reSpinsReelStateController.ClearReels();
            _eventAggregator.SendMessage<Start>();
            // The response's re-spin mode id is passed directly as the key of the engine to switch
            // to.
            _slotSwitcher.Switch(_responseProvider.Current.ReSpinModeId);
            // Fake reels are refreshed after the engine switch.
            _fakeReelsController.UpdateFakeReels();
            return Task.WhenAll(
                _stickyIconProcessor.ProcessStickyIconsAsync(token),
                _scatsController.InitReSpinsStartScatterPotsAsync(token));
        }
    }
}
