/*
 * Ends the double re-spins feature. It leaves re-spin mode on the footer and waits for the end
 * popup. It then removes all sticky icons, fills the background with random icons, and switches
 * the jackpot panel, the bowl progress and the slot mode back to the regular game. Finally it
 * sends the re-spin end event and the response's win, and sets the footer to idle. The footer win
 * amount is reset to zero before the win event carries the final total. Unlike the begin
 * processor, the popup wait has no WithCancellation wrapper.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.Progressive;
using TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common;
using Events = TelmeRia.Slot.Events;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.DoubleRsSpins.Processors
{
    internal class Slot409DoubleEndReSpinsProcessor : IEndReSpinsProcessor
    {
        private readonly Slot409StickyIconsController _stickyIconsController;
        private readonly Slot409BgIconsSetter _iconsSetterBase;
        private readonly FooterWinAmountController _winAmountController;
        private readonly IEventAggregator _eventAggregator;
        private readonly IReSpinsEndPopupController _endPopupController;
        private readonly Slot409SwitcherConfig _switcherConfig;
        private readonly IMultiModeSlotSwitcher _multiModeSlotSwitcher;
        private readonly ISpinStopFooter _footer;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot409BowlProgressiveController _bowlProgressiveController;
        private readonly IActiveJackpotPanelController _jackpotPanel;

        public string ReSpinsType { get; }

        public Slot409DoubleEndReSpinsProcessor(string reSpinsType,
            Slot409StickyIconsController stickyIconsController,
            Slot409BgIconsSetter iconsSetter,
            FooterWinAmountController winAmountController,
            IEventAggregator eventAggregator,
            IReSpinsEndPopupController endPopupController,
            Slot409SwitcherConfig switcherConfig,
            IMultiModeSlotSwitcher multiModeSlotSwitcher,
            ISpinStopFooter footer,
            IResponseProvider<SpinResponse> responseProvider,
            Slot409BowlProgressiveController bowlProgressiveController,
            IActiveJackpotPanelController jackpotPanel)
        {
            ReSpinsType = reSpinsType;
            _stickyIconsController = stickyIconsController;
            _iconsSetterBase = iconsSetter;
            _winAmountController = winAmountController;
            _eventAggregator = eventAggregator;
            _endPopupController = endPopupController;
            _switcherConfig = switcherConfig;
            _multiModeSlotSwitcher = multiModeSlotSwitcher;
            _footer = footer;
            _responseProvider = responseProvider;
            _bowlProgressiveController = bowlProgressiveController;
            _jackpotPanel = jackpotPanel;
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            // Captured before the awaited popup, so the win reported at the end comes from the
            // response that was current when the method was entered.
            var model = _responseProvider.Current;

            _footer.ToBusySpin();
            _footer.SetReSpinMode(false);

            await _endPopupController.ShowPopupAsync(token);

            _stickyIconsController.RemoveAll();
            _iconsSetterBase.SetRandomIconsForBg();

            _jackpotPanel.EnablePanel("BaseGame");
            // Zeroes the footer amount here; the final win is reported afterwards through the Win
            // event with model.WinAmount.
            _winAmountController.SetAmount(0);

            _bowlProgressiveController.SetProgress();
            _multiModeSlotSwitcher.Switch(_switcherConfig.RegularSlotMode);

            // Sets busy-spin again after the slot mode switch, before the end events are sent.
            _footer.ToBusySpin();

            // Neither message is awaited, so the footer goes idle without waiting for their
            // handlers.
            _eventAggregator.SendMessageAsync<Events.RespinEvents.End>();
            _eventAggregator.SendMessageAsync(new SlotEvents.Win(model.WinAmount, 0));

            _footer.ToIdleSpin();
        }
    }
}
