/*
 * Restores the respin screen when a game resumes during respins. Every value comes from the
 * start-game response, not from a spin response. It sets the footer to busy respin mode and sends
 * the start event. It cleans the reels, shows the counter, initializes the pots and lions, and
 * then switches to the respin engine. After that it shows the accumulated win and processes sticky
 * icons with the second flag true. There is no popup, roar or timed delay, unlike the begin
 * worker.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot290;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Features;
using TelmeRia.Slot.Slot.Slot367.Features.Respins;
using TelmeRia.Slot.Slot.Slot367.Model;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot367.Workers.Respins
{
    public class Slot367ReSpinsRecoveryWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFakeReelsController _fakeReels;
        private readonly IResponseProvider<Slot367MaasStartGameModel> _startGameResponseProvider;
        private readonly Slot367PotController _potController;
        private readonly Slot367LionsController _lionsController;
        private readonly Slot367SwitcherConfig _switcherConfig;
        private readonly ISlot367StickyIconProcessor _stickyIconProcessor;
        private readonly Slot367ReSpinCounterController _reSpinCounterController;
        private readonly Slot367ReSpinReelStateController _reelStateController;

        public Slot367ReSpinsRecoveryWorker(
            ISpinStopFooter footer,
            IMultiModeSlotSwitcher slotSwitcher,
            IEventAggregator eventAggregator,
            IFakeReelsController fakeReels,
            IResponseProvider<Slot367MaasStartGameModel> startGameResponseProvider,
            Slot367PotController potController,
            Slot367SwitcherConfig switcherConfig,
            ISlot367StickyIconProcessor stickyIconProcessor,
            Slot367LionsController lionsController,
            Slot367ReSpinCounterController reSpinCounterController,
            Slot367ReSpinReelStateController reelStateController)
        {
            _footer = footer;
            _slotSwitcher = slotSwitcher;
            _eventAggregator = eventAggregator;
            _fakeReels = fakeReels;
            _startGameResponseProvider = startGameResponseProvider;
            _potController = potController;
            _switcherConfig = switcherConfig;
            _stickyIconProcessor = stickyIconProcessor;
            _lionsController = lionsController;
            _reSpinCounterController = reSpinCounterController;
            _reelStateController = reelStateController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusyStop();
            _footer.SetReSpinMode(true);
            // Here the start event goes out before the engine switch, whereas the begin worker
            // sends it after the switch.
            _eventAggregator.SendMessage<Start>();
            _fakeReels.UpdateFakeReels();
            _reelStateController.CleanReels();
            _reSpinCounterController.Show();
            _reSpinCounterController.SetCounter(_startGameResponseProvider.Current.ReSpinCount);
            // Pots and lions are initialized before the switch, so the respin engine appears with
            // their restored state.
            _potController.InitializeStates();
            _lionsController.InitializeState(true);
            // The win is set only after SwitchAsync completes, so it shows on the respin screen.
            await _slotSwitcher.SwitchAsync(_switcherConfig.ReSpinsEngineIndex, token);
            // The accumulated win is shown with 0 as the second argument.
            _footer.SetWin(_startGameResponseProvider.Current.AccumulatedWin, 0);
            // The second flag is true here, while the stop worker passes false for it.
            await _stickyIconProcessor.ProcessStickyIconsAsync(false, true, token).WithCancellation(token);
        }
    }
}
