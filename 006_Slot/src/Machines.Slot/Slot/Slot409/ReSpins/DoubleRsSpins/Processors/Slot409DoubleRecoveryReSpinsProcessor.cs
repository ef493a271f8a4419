/*
 * Rebuilds the double re-spin view. It sets the footer to a busy stop, resets the bowl and
 * switches to the double re-spin slot mode. It then starts the sticky icon setup and, while that
 * runs, turns on the footer's re-spin mode, sets empty re-spin icons, writes the counter values
 * and applies the UI state. Counters are shown only after the icon task finishes.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Feature.DoubleRs;
using TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot409.Progressive;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.DoubleRsSpins.Processors
{
    internal class Slot409DoubleRecoveryReSpinsProcessor : IRecoveryReSpinsProcessor
    {
        private readonly Slot409DoubleRsUiStateFacade _uiStateFacade;
        private readonly Slot409StickyIconsController _stickyIconsController;
        private readonly Slot409DoubleRsIconsSetter _iconsSetterBase;
        private readonly Slot409SwitcherConfig _switcherConfig;
        private readonly IMultiModeSlotSwitcher _multiModeSlotSwitcher;
        private readonly ISpinStopFooter _footer;
        private readonly Slot409BowlController _bowlController;
        private readonly Slot409DoubleReSpinsCounterController _reSpinsCounterController;

        public string ReSpinsType { get; }

        public Slot409DoubleRecoveryReSpinsProcessor(
            string reSpinsType,
            Slot409DoubleRsUiStateFacade uiStateFacade,
            Slot409StickyIconsController stickyIconsController,
            Slot409DoubleRsIconsSetter iconsSetter,
            Slot409SwitcherConfig switcherConfig,
            IMultiModeSlotSwitcher multiModeSlotSwitcher,
            ISpinStopFooter footer,
            Slot409BowlController bowlController,
            Slot409DoubleReSpinsCounterController reSpinsCounterController)
        {
            ReSpinsType = reSpinsType;
            _uiStateFacade = uiStateFacade;
            _stickyIconsController = stickyIconsController;
            _iconsSetterBase = iconsSetter;
            _switcherConfig = switcherConfig;
            _multiModeSlotSwitcher = multiModeSlotSwitcher;
            _footer = footer;
            _bowlController = bowlController;
            _reSpinsCounterController = reSpinsCounterController;
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            _footer.ToBusyStop();
            _bowlController.Default();

            // The mode switch comes before any icon, counter or UI work in this method.
            _multiModeSlotSwitcher.Switch(_switcherConfig.DoubleRespinSlotMode);
            // The sticky icon task is started here but awaited only later, so the synchronous
            // setup that follows runs while it is in progress.
            var spinTask = _stickyIconsController.StickAndSetUpIconsAsync(token);
            _footer.SetReSpinMode(true);
            _iconsSetterBase.SetEmptyReSpinsIcons();
            _reSpinsCounterController.SetValue();
            _uiStateFacade.SetCurrentState();

            await spinTask;
            // Counters become visible only after the icon task completes; if that task faults or
            // is cancelled, Show is not called.
            _reSpinsCounterController.Show();
        }
    }
}
