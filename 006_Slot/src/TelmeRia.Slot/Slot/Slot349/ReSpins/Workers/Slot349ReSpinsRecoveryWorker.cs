using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot349.Configs;
using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Controller;
using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Data;
using TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Controller;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Anticipation;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Dial;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Icons;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Indicator;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Workers
{
    /// <summary>
    /// Rebuilds the re-spin presentation after recovery, in a fixed order. The counter is set to
    /// the full re-spin count. The dial is restored only for modes above regular. The footer, slot
    /// mode, fake reels and reels are reset, then progress is updated. Scatter pots and the
    /// anticipator are shown only for the regular mode. Sticky icons are processed next. Last, the
    /// Start message is sent and the footer enters re-spin mode.
    /// </summary>
    public class Slot349ReSpinsRecoveryWorker : IWorker
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IMultiModeSlotSwitcher _switcherController;
        private readonly ISlot349StickyIconProcessor _stickyIconProcessor;
        private readonly ISpinStopFooter _footer;
        private readonly IFakeReelsController _fakeReelsController;
        private readonly Slot349ReSpinReelStateController _reSpinsReelStateController;
        private readonly Slot349FreeSpinScatsController _scatsController;
        private readonly ISlot349ReSpinIndicatorController _indicatorController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot349ReSpinAnticipationController _anticipationController;
        private readonly Slot349JackpotDialController _dialController;
        private readonly Slot349Config _config;
        private readonly Slot349ProgressController _progressController;
        private readonly ISlot349ProgressDataProvider _dataProvider;

        public Slot349ReSpinsRecoveryWorker(IEventAggregator eventAggregator,
            IMultiModeSlotSwitcher switcherController,
            Slot349ReSpinReelStateController reSpinsReelStateController,
            ISlot349StickyIconProcessor stickyIconProcessor,
            ISpinStopFooter footer,
            IFakeReelsController fakeReelsController,
            Slot349FreeSpinScatsController scatsController,
            ISlot349ReSpinIndicatorController indicatorController,
            IResponseProvider<SpinResponse> responseProvider,
            Slot349ReSpinAnticipationController anticipationController,
            Slot349JackpotDialController dialController,
            Slot349Config config,
            Slot349ProgressController progressController,
            ISlot349ProgressDataProvider dataProvider)
        {
            _eventAggregator = eventAggregator;
            _switcherController = switcherController;
            _reSpinsReelStateController = reSpinsReelStateController;
            _stickyIconProcessor = stickyIconProcessor;
            _footer = footer;
            _fakeReelsController = fakeReelsController;
            _scatsController = scatsController;
            _indicatorController = indicatorController;
            _responseProvider = responseProvider;
            _anticipationController = anticipationController;
            _dialController = dialController;
            _config = config;
            _progressController = progressController;
            _dataProvider = dataProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The mode id is read once and used for both branch checks.
            var reSpinModeId = _responseProvider.Current.ReSpinModeId;

            // Shows the full ReSpinCount, whereas the slot-stop indicator worker shows one less.
            _indicatorController.UpdateReSpinsCounter(_responseProvider.Current.ReSpinCount);
            if (reSpinModeId > _config.ParamsConfig.RegularReSpinModeId)
            {
                // Values are restored before the dial animation is awaited; higher modes only.
                _dialController.RestoreValues();
                await _dialController.RestoreDialAnimationAsync(token);
            }

            _footer.ResetWin();
            // The mode switch uses the current response's re-spin mode id.
            _switcherController.Switch(_responseProvider.Current.ReSpinModeId);
            _fakeReelsController.UpdateFakeReels();
            _reSpinsReelStateController.ClearReels();
            
            // Progress data is fetched from the data provider at this point, after the reels are
            // cleared.
            await _progressController.UpdateProgressAsync(_dataProvider.GetData(), token);

            // NOTE: update scatter and show anticipator only on regular re-spins (not Double Jackpot re-spins)
            if (reSpinModeId == _config.ParamsConfig.RegularReSpinModeId)
            {
                await _scatsController.UpdateScatterPotsAsync(token);
                _anticipationController.ShowAnticipator();
            }

            // Runs after the reels are cleared and, in regular mode, after the anticipator is
            // shown.
            await _stickyIconProcessor.ProcessStickyIconsAsync(token);

            // Reached only when every awaited step above completes. If one throws, neither the
            // Start message nor re-spin footer mode is set.
            _eventAggregator.SendMessage<Start>();
            _footer.SetReSpinMode(true);
        }
    }
}
