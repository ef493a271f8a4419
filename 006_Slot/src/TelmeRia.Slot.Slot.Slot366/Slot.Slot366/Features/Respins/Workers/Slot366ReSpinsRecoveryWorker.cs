/*
 * Rebuilds respin state without a start popup or win announcement. It sets the footer to busy
 * respin mode, resets the displayed win to zero and switches to the current EngineMode. It then
 * refreshes the fake reels, records won chests and cleans the view reels. Unlike the begin worker,
 * RespinEvents.Start is sent before the processor runs with true. It then repeats the double-grid
 * jackpot check of the per-respin worker and holds for ReSpinsStartDelay before completing.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot366.Configs;
using TelmeRia.Slot.Slot.Slot366.Features.Progression;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.GameField;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Processor;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using TelmeRia.Slot.Slot.Slot366.Model.StartGame;
using Monosyne;
using Slots.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Footer;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Workers
{
    public class Slot366ReSpinsRecoveryWorker : IWorker
    {
        /// <summary>
        /// Pause awaited at the very end, after every restoring step.
        /// </summary>
        private const int ReSpinsStartDelay = 1000;
        private readonly ISpinStopFooter _footer;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFakeReelsController _fakeReels;
        private readonly Slot366ManualProgressionChangeProcessor _progressionChangeProcessor;
        private readonly Slot366ViewReelsCleanerController _viewReelsCleaner;
        private readonly Slot366ReSpinProcessorsAggregator _processorsAggregator;
        private readonly ISlot366RespinsInfoProvider _reSpinsInfoProvider;
        private readonly IResponseProvider<Slot366MaasStartGameModel> _startGameResponseProvider;
        private readonly IResponseProvider<Slot366MaasSpinModel> _spinResponseProvider;
        private readonly Slot366GameFieldController _gameFieldController;
        private readonly Slot366GameFieldsConfig _gameFieldsConfig;

        public Slot366ReSpinsRecoveryWorker(ISpinStopFooter footer,
            IMultiModeSlotSwitcher slotSwitcher, IEventAggregator eventAggregator,
            IFakeReelsController fakeReels, Slot366ManualProgressionChangeProcessor progressionChangeProcessor,
            Slot366ViewReelsCleanerController viewReelsCleaner,
            Slot366ReSpinProcessorsAggregator processorsAggregator,
            ISlot366RespinsInfoProvider reSpinsInfoProvider,
            IResponseProvider<Slot366MaasStartGameModel> startGameResponseProvider,
            IResponseProvider<Slot366MaasSpinModel> spinResponseProvider,
            Slot366GameFieldController gameFieldController, Slot366GameFieldsConfig gameFieldsConfig)
        {
            _footer = footer;
            _slotSwitcher = slotSwitcher;
            _eventAggregator = eventAggregator;
            _fakeReels = fakeReels;
            _progressionChangeProcessor = progressionChangeProcessor;
            _viewReelsCleaner = viewReelsCleaner;
            _processorsAggregator = processorsAggregator;
            _reSpinsInfoProvider = reSpinsInfoProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _spinResponseProvider = spinResponseProvider;
            _gameFieldController = gameFieldController;
            _gameFieldsConfig = gameFieldsConfig;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Mode is read before the switch and processing, and reused for the RespinModes lookup
            // below.
            var reSpinMode = _reSpinsInfoProvider.GetCurrentMode().Mode;
            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);
            // The displayed win is reset without awaiting the send.
            _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(0));

            int engineMode = _reSpinsInfoProvider.GetCurrentMode().EngineMode;
            await _slotSwitcher.SwitchAsync(engineMode, token);

            _fakeReels.UpdateFakeReels();
            // Here won chests are set after the engine switch. The begin worker sets them before
            // it hides scatters.
            _progressionChangeProcessor.SetWonChests();
            _viewReelsCleaner.CleanViewReels();

            // Start is announced before the processor runs, the reverse of the begin worker's
            // order.
            _eventAggregator.SendMessage<RespinEvents.Start>();

            // true marks this call as a start or recovery, as in the begin worker.
            await _processorsAggregator.GetProcessor(string.Empty).ProcessAsync(true,token);

            // First throws if the captured mode has no entry in RespinModes.
            var mode = _reSpinsInfoProvider.RespinModes.First(x => x.Mode == reSpinMode);
            if (mode.IsDoubleGridMode)
            {
                // The spin response's jackpot info is used when it is non-null. Otherwise the
                // start-game info is used, even when a spin response exists. The per-respin worker
                // instead checks only whether Current is null.
                var socialJackpotData = _spinResponseProvider.Current?.SocialJackpotInfo ??
                                        _startGameResponseProvider.Current.SocialJackpotInfo;
                if (socialJackpotData != null)
                {
                    _gameFieldController.ShowMegaJackpotWon(_gameFieldsConfig.GameFieldMap[socialJackpotData.GameFieldId]);
                }
            }
            
            // The delay goes through GameTimer with the same token, so cancellation ends the wait
            // early.
            await GameTimer.Wait(ReSpinsStartDelay, token:token);
 
        }
    }
}
