/*
 * Restores an interrupted regular respins round from the start-game model rather than from a spin
 * response. It switches to the respins slot mode, puts back the collected win and the respins
 * panel value, fills the grid with empty respins icons, and shows the remaining respin count once
 * sticky icons are in place. Unlike the begin path, there is no start popup, no event and no chest
 * flow, and the footer is left in busy-stop.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot409.Progressive;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot409.Model;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.RegularReSpins.Processors
{
    internal class Slot409RegularRecoveryReSpinsProcessor : IRecoveryReSpinsProcessor
    {
        private readonly IResponseProvider<Slot409MaasStartGameModel> _startModel;
        private readonly Slot409ReSpinsCounter _spinsCounter;
        private readonly Slot409ReSpinsPanelController _reSpinsPanelController;
        private readonly Slot409RegularRsIconSetter _iconsSetterBase;
        private readonly Slot409StickyIconsController _stickyIconsController;
        private readonly Slot409SwitcherConfig _switcherConfig;
        private readonly IMultiModeSlotSwitcher _multiModeSlotSwitcher;
        private readonly ISpinStopFooter _footer;
        private readonly Slot409BowlController _bowlController;
        private readonly FooterWinAmountController _winAmountController;

        public Slot409RegularRecoveryReSpinsProcessor(string reSpinsType,
            Slot409RegularRsIconSetter iconsSetter, Slot409StickyIconsController stickyIconsController, IResponseProvider<Slot409MaasStartGameModel> startModel,
            Slot409ReSpinsCounter spinsCounter, Slot409ReSpinsPanelController reSpinsPanelController, Slot409SwitcherConfig switcherConfig,
            IMultiModeSlotSwitcher multiModeSlotSwitcher, ISpinStopFooter footer, Slot409BowlController bowlController, FooterWinAmountController winAmountController)
        {
            ReSpinsType = reSpinsType;
            _iconsSetterBase = iconsSetter;
            _stickyIconsController = stickyIconsController;
            _startModel = startModel;
            _spinsCounter = spinsCounter;
            _reSpinsPanelController = reSpinsPanelController;
            _switcherConfig = switcherConfig;
            _multiModeSlotSwitcher = multiModeSlotSwitcher;
            _footer = footer;
            _bowlController = bowlController;
            _winAmountController = winAmountController;
        }

        /// <summary>
        /// Set from the constructor's first argument and exposed through the recovery-processor
        /// interface.
        /// </summary>
        public string ReSpinsType { get; }

        public async Task ProcessAsync(CancellationToken token)
        {
            _footer.ToBusyStop();
            _bowlController.Default();

            // Sticking starts at once and runs while the mode switch, footer and panel are set up;
            // it is awaited only before the counter is shown.
            var stickingIcons = _stickyIconsController.StickAndSetUpIconsAsync(token);

            _multiModeSlotSwitcher.Switch(_switcherConfig.RespinSlotMode);

            // The collected win sum is cast to long for the footer; UpdateAmount is used here,
            // where the begin path sends a zero Win message.
            _winAmountController.UpdateAmount((long)_startModel.Current.CollectedWinSum);
            _footer.SetReSpinMode(true);

            // SetValue restores the panel value, where the begin path calls ResetValue.
            _reSpinsPanelController.SetValue();
            _reSpinsPanelController.Show();

            _iconsSetterBase.SetEmptyReSpinsIcons();

            await stickingIcons;
            // Both the collected win and the respin count are read from the start-game model's
            // current value.
            _spinsCounter.SetText(_startModel.Current.ReSpinCount);
            _spinsCounter.Show();
        }
    }
}
