/*
 * Rebuilds re-spins when the game opens in the middle of them, using the start game response. The
 * footer is put into a busy stop and re-spin mode, and Start is sent, matching the End the end
 * worker sends. Locked zones and the top wheel are set up, the reels are cleaned, and the slot
 * switches to the re-spin mode. The fake reels are then refreshed, the footer's win is set, and
 * the re-spin processor runs.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.Slot.Slot354.Model.StartGame;
using TelmeRia.Slot.Slot.Slot354.Switcher;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Workers
{
    /// <summary>Re-spins restored as the game opens on them (as Slot336ReSpinsRecoveryWorker): the re-spin slot with its sticky icons, locked zones and top wheel.</summary>
    internal class Slot354ReSpinsRecoveryWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;
        private readonly IResponseProvider<Slot354MaasStartGameModel> _startGameResponseProvider;
        private readonly Slot354SlotSwitcher _slotSwitcher;
        private readonly Slot354SlotSwitcherConfig _slotSwitcherConfig;
        private readonly Slot354ReSpinReelStateController _reSpinsReelStateController;
        private readonly Slot354LockedZonesController _lockedZonesController;
        private readonly Slot354TopWheelController _topWheelController;
        private readonly IFakeReelsController _fakeReels;
        private readonly ISlot354ReSpinProcessor _reSpinProcessor;
        private readonly IEventAggregator _eventAggregator;

        public Slot354ReSpinsRecoveryWorker(
            ISpinStopFooter footer,
            IResponseProvider<Slot354MaasStartGameModel> startGameResponseProvider,
            Slot354SlotSwitcher slotSwitcher,
            Slot354SlotSwitcherConfig slotSwitcherConfig,
            Slot354ReSpinReelStateController reSpinsReelStateController,
            Slot354LockedZonesController lockedZonesController,
            Slot354TopWheelController topWheelController,
            IFakeReelsController fakeReels,
            ISlot354ReSpinProcessor reSpinProcessor,
            IEventAggregator eventAggregator)
        {
            _footer = footer;
            _startGameResponseProvider = startGameResponseProvider;
            _slotSwitcher = slotSwitcher;
            _slotSwitcherConfig = slotSwitcherConfig;
            _reSpinsReelStateController = reSpinsReelStateController;
            _lockedZonesController = lockedZonesController;
            _topWheelController = topWheelController;
            _fakeReels = fakeReels;
            _reSpinProcessor = reSpinProcessor;
            _eventAggregator = eventAggregator;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The footer is set up before anything else, so it is already in re-spin mode while
            // the restore runs.
            _footer.ToBusyStop();
            _footer.SetReSpinMode(true);
            // Start is sent before the zones, wheel and reels are prepared; the end worker sends
            // End only once its work is done.
            _eventAggregator.SendMessage<Start>();
            _lockedZonesController.InitializeLockedZones();
            _topWheelController.Initialize();
            // The reels are cleaned before the switch, so the re-spin mode starts from empty
            // reels.
            _reSpinsReelStateController.CleanReels();
            await _slotSwitcher.SwitchAsync(_slotSwitcherConfig.ReSpinSlotMode, token);
            _fakeReels.UpdateFakeReels();
            // The start game response must be present here; its accumulated win becomes the
            // footer's win.
            _footer.SetWin(_startGameResponseProvider.Current.AccumulatedWin);
            // This is the processor the stop worker uses, called here with true in place of its
            // false. The sticky icons, locked zones and top wheel are processed from the restored
            // state.
            await _reSpinProcessor.ProcessAsync(token, true);
        }
    }
}
