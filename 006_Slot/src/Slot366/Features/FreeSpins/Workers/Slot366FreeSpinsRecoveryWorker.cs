/*
 * Restores a free-spins session when a game starts. The footer goes into its busy-spin state, the
 * free-spins amount from the current start-game response is posted as the win, and the switch to
 * the free-spins engine is awaited. It then refreshes the fake reels, pauses briefly, disables all
 * progression chests and pauses again before returning. The steps run strictly in this order, and
 * the caller continues only after the final pause.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot366.Configs;
using TelmeRia.Slot.Slot.Slot366.Features.Progression;
using Monosyne;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot366.Features.FreeSpins.Workers
{
    internal class Slot366FreeSpinsRecoveryWorker : IWorker
    {
        /// <summary>
        /// Pause passed to GameTimer.Wait after the chests are disabled, just before the worker
        /// returns. Only this wait receives the cancellation token.
        /// </summary>
        private const int FreeSpinsStartDelay = 1000;
        /// <summary>
        /// Short pause passed to GameTimer.Wait between refreshing the fake reels and disabling the
        /// chests.
        /// </summary>
        private const int ProgressionLoadDelay = 100;
        private readonly IFakeReelsController _fakeReelsController;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly ISpinStopFooter _footer;
        private readonly Slot366ParamsConfig _paramsConfig;
        private readonly Slot366ManualProgressionChangeProcessor _progressChangeProcessor;
        private readonly IEventAggregator _eventAggregator;

        public Slot366FreeSpinsRecoveryWorker(
            IFakeReelsController fakeReelsController,
            IStartGameResponseProvider startGameResponseProvider,
            ISpinStopFooter footer,
            IMultiModeSlotSwitcher slotSwitcher,
            Slot366ParamsConfig paramsConfig,
            Slot366ManualProgressionChangeProcessor progressChangeProcessor,
            IEventAggregator eventAggregator)
        {
            _fakeReelsController = fakeReelsController;
            _startGameResponseProvider = startGameResponseProvider;
            _footer = footer;
            _slotSwitcher = slotSwitcher;
            _paramsConfig = paramsConfig;
            _progressChangeProcessor = progressChangeProcessor;
            _eventAggregator = eventAggregator;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusySpin();
            // The returned task is not awaited, so the engine switch below starts straight after
            // the win event is posted.
            _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(_startGameResponseProvider.Current.FreeSpinsAmount));
            await _slotSwitcher.SwitchAsync(_paramsConfig.FreeSpinsEngineIndex, token);
            _fakeReelsController.UpdateFakeReels();
            await GameTimer.Wait(ProgressionLoadDelay, null);
            // The chests are disabled only after the free-spins engine is active and the short
            // pause has passed.
            _progressChangeProcessor.DisableAllChests();
            await GameTimer.Wait(FreeSpinsStartDelay, null, token);
        }
    }
}
