/*
 * Starts a regular respins round. It first clears the win, undoes the mystery icon replacement on
 * the field and shows the start popup while sticky icons are set up alongside it. Then it moves
 * the jackpot panel, slot mode, bowl, footer and respins panel into respins mode and hands control
 * to the chest flow. The sticky-icon task is started before the popup is awaited, but it is only
 * awaited after the respins grid and panel are prepared, so the two run together. The footer goes
 * from busy-stop to busy-spin and back to busy-stop, so the stop state is in place again just
 * before the chest flow begins.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.Events;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.Mystery;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Feature.RegularRs;
using TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot409.Progressive;
using Slots.Common;
using Slots.Common.Helpers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Core.ReelNetAPI;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.RegularReSpins.Processors
{
    internal class Slot409RegularBeginReSpinsProcessor : IBeginReSpinsProcessor
    {
        private readonly Slot409MysteryIconsReplacementController _mysteryIconsReplacementController;
        private readonly Slot409RegularRsChestFlowProcessor _chestFlowProcessor;
        private readonly IResponseProvider<Slot409MaasSpinModel> _spinModel;
        private readonly Slot409ReSpinsCounter _spinsCounter;
        private readonly Slot409ReSpinsPanelController _reSpinsPanelController;
        private readonly Slot409BowlController _bowlController;
        private readonly Slot409StickyIconsController _stickyIconsController;
        private readonly Slot409SwitcherConfig _switcherConfig;
        private readonly IMultiModeSlotSwitcher _multiModeSlotSwitcher;
        private readonly Slot409RegularRsIconSetter _iconsSetterBase;
        private readonly IEventAggregator _eventAggregator;
        private readonly IReSpinsStartPopupController _startPopupController;
        private readonly ISpinStopFooter _footer;
        private readonly IActiveJackpotPanelController _jackpotPanel;

        /// <summary>
        /// Set once from the constructor's first argument and exposed through the begin-processor
        /// interface.
        /// </summary>
        public string ReSpinsType { get; }

        public Slot409RegularBeginReSpinsProcessor(string reSpinsType, Slot409RegularRsChestFlowProcessor chestFlowProcessor,
            IResponseProvider<Slot409MaasSpinModel> spinModel, Slot409ReSpinsCounter spinsCounter, Slot409ReSpinsPanelController reSpinsPanelController,
            Slot409BowlController bowlController, Slot409StickyIconsController stickyIconsController, Slot409SwitcherConfig switcherConfig,
            IMultiModeSlotSwitcher multiModeSlotSwitcher, Slot409RegularRsIconSetter iconsSetter,
            IEventAggregator eventAggregator, IReSpinsStartPopupController startPopupController, ISpinStopFooter footer, Slot409MysteryIconsReplacementController mysteryIconsReplacementController,
            IActiveJackpotPanelController jackpotPanel)
        {
            ReSpinsType = reSpinsType;
            _chestFlowProcessor = chestFlowProcessor;
            _spinModel = spinModel;
            _spinsCounter = spinsCounter;
            _reSpinsPanelController = reSpinsPanelController;
            _bowlController = bowlController;
            _stickyIconsController = stickyIconsController;
            _switcherConfig = switcherConfig;
            _multiModeSlotSwitcher = multiModeSlotSwitcher;
            _iconsSetterBase = iconsSetter;
            _eventAggregator = eventAggregator;
            _startPopupController = startPopupController;
            _footer = footer;
            _mysteryIconsReplacementController = mysteryIconsReplacementController;
            _jackpotPanel = jackpotPanel;
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            // A win of zero is sent before any other step of the round begins.
            _eventAggregator.SendMessage(new Win(0, 0));

            _mysteryIconsReplacementController.RevertGameFieldReplacement();
            _footer.ToBusyStop();
            // The Start event is sent with SendMessageAsync and is not awaited, so the popup below
            // is shown without waiting on its handlers.
            _eventAggregator.SendMessageAsync<RespinEvents.Start>();

            // The popup task is bound to the token with WithCancellation. The sticky-icon task is
            // started next, before the popup is awaited, so icons stick while the popup is on
            // screen.
            var popup = _startPopupController.ShowPopupAsync(token).WithCancellation(token);
            var stickyTask = _stickyIconsController.StickAndSetUpIconsAsync(token);
            await popup;

            // These steps run only after the popup has closed: the respins jackpot panel and the
            // respins slot mode from the switcher config are activated, the bowl returns to
            // default and the footer enters respins mode.
            _jackpotPanel.EnablePanel("ReSpins");
            _multiModeSlotSwitcher.Switch(_switcherConfig.RespinSlotMode);
            _bowlController.Default();
            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);

            // The grid is filled with empty respins icons, and the panel value is reset here,
            // where the recovery path restores it with SetValue.
            _iconsSetterBase.SetEmptyReSpinsIcons();

            _reSpinsPanelController.ResetValue();
            _reSpinsPanelController.Show();

            // Awaiting sticking here means the counter is filled in and shown only after all icons
            // have stuck, using ReSpinCount from the current spin model.
            await stickyTask;

            _spinsCounter.SetText(_spinModel.Current.ReSpinCount);
            _spinsCounter.Show();

            _footer.ToBusyStop();
            // The footer is back in busy-stop before the chest flow runs, and this method
            // completes only when the chest flow's begin step completes.
            await _chestFlowProcessor.BeginRsProcessAsync(token);
        }
    }
}
