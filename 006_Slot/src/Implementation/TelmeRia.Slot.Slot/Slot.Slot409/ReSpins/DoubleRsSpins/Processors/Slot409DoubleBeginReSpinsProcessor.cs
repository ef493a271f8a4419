/*
 * Starts the double re-spins feature: it reports a zero win, reverts the mystery icon replacement,
 * widens the current response's view reels to two game fields, announces the re-spin start and
 * waits for the start popup. Sticky icon setup is then started and left running while the jackpot
 * panel, slot mode, bowl, background icons, footer, panel and counter are switched into double
 * re-spin mode. Only after both are done does the chest flow for the two grids begin. The class
 * keeps no state besides the injected collaborators and ReSpinsType.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.Mystery;
using TelmeRia.Slot.Slot.Slot409.Progressive;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Feature.DoubleRs;
using TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Panel;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common;
using Slots.Common.Helpers;
using Events = TelmeRia.Slot.Events;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.DoubleRsSpins.Processors
{
    internal class Slot409DoubleBeginReSpinsProcessor : IBeginReSpinsProcessor
    {
        private readonly Slot409DoubleRsPanelController _rsPanelController;
        private readonly Slot409DoubleReSpinsCounterController _doubleRsCounterController;
        private readonly Slot409DoubleRsChestFlowProcessor _chestGlowProcessor;
        private readonly Slot409StickyIconsController _iconsController;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot409MysteryIconsReplacementController _mysteryIconsReplacementController;
        private readonly ISpinStopFooter _footer;
        private readonly IReSpinsStartPopupController _startPopupController;
        private readonly Slot409DoubleRsIconsSetter _rsIconsSetter;
        private readonly IMultiModeSlotSwitcher _multiModeSlotSwitcher;
        private readonly IActiveJackpotPanelController _jackpotPanel;
        private readonly Slot409SwitcherConfig _switcherConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot409BowlController _bowlController;

        public string ReSpinsType { get; }

        public Slot409DoubleBeginReSpinsProcessor(string reSpinsType,
            Slot409DoubleReSpinsCounterController doubleRsCounterController,
            Slot409DoubleRsChestFlowProcessor chestGlowProcessor,
            Slot409StickyIconsController iconsController,
            IEventAggregator eventAggregator,
            Slot409MysteryIconsReplacementController mysteryIconsReplacementController,
            ISpinStopFooter footer,
            IReSpinsStartPopupController startPopupController,
            Slot409DoubleRsIconsSetter rsIconsSetter,
            IMultiModeSlotSwitcher multiModeSlotSwitcher,
            IActiveJackpotPanelController jackpotPanel,
            Slot409SwitcherConfig switcherConfig,
            IResponseProvider<SpinResponse> responseProvider,
            Slot409DoubleRsPanelController rsPanelController,
            Slot409BowlController bowlController)
        {
            _doubleRsCounterController = doubleRsCounterController;
            _chestGlowProcessor = chestGlowProcessor;
            _iconsController = iconsController;
            _eventAggregator = eventAggregator;
            _mysteryIconsReplacementController = mysteryIconsReplacementController;
            _footer = footer;
            _startPopupController = startPopupController;
            _rsIconsSetter = rsIconsSetter;
            _multiModeSlotSwitcher = multiModeSlotSwitcher;
            _jackpotPanel = jackpotPanel;
            _switcherConfig = switcherConfig;
            _responseProvider = responseProvider;
            _rsPanelController = rsPanelController;
            _bowlController = bowlController;
            ReSpinsType = reSpinsType;
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            // Clears any win amount reported by the spin that triggered the feature, so the
            // feature starts from zero.
            _eventAggregator.SendMessage(new SlotEvents.Win(0, 0));

            _mysteryIconsReplacementController.RevertGameFieldReplacement();

            _footer.ToBusyStop();

            // Replaces ViewReels on the shared current response, so every later reader of this
            // response sees the two-field layout.
            _responseProvider.Current.ViewReels = _responseProvider.Current.ViewReels.ExtendGameFields(2);

            // The start event is not awaited, so its handlers run while the popup is shown.
            _eventAggregator.SendMessageAsync<Events.RespinEvents.Start>();

            // WithCancellation lets this wait end when the token is cancelled, even if the popup
            // task itself does not observe the token.
            await _startPopupController.ShowPopupAsync(token).WithCancellation(token);

            // Kept as a task and not awaited here, so the panel, slot-mode and footer setup below
            // runs while the icons stick.
            var iconsFlowTask = _iconsController.StickAndSetUpIconsAsync(token);

            _jackpotPanel.EnablePanel("DoubleReSpins");
            _multiModeSlotSwitcher.Switch(_switcherConfig.DoubleRespinSlotMode);

            _bowlController.Default();
            _rsIconsSetter.SetEmptyReSpinsIcons();
            _footer.SetReSpinMode(true);

            _rsPanelController.ResetValue();

            _doubleRsCounterController.SetValue();
            _doubleRsCounterController.Show();

            // The chest flow reads scatters from the sticky icons provider, so the sticky icons
            // must be fully set up before it runs.
            await iconsFlowTask;

            // Puts the footer back into busy-stop after the icon flow, before the chest animations
            // start.
            _footer.ToBusyStop();

            // Runs the start-of-feature chest flow for both grids and completes only when both are
            // finished.
            await _chestGlowProcessor.BeginRsProcessAsync(token);
        }
    }
}
