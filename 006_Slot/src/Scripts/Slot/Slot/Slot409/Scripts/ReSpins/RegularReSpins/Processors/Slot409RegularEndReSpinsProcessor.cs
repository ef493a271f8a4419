/*
 * Closes a regular respins round. It settles any social jackpot first, then shows the end popup,
 * clears sticky icons and refills the grid with background icons. Next it returns the jackpot
 * panel, respins panel, bowl and slot mode to the base game. Finally it reports the round's win
 * and leaves the footer idle. Every step after the social jackpot and footer change waits for the
 * end popup to close.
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
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.SocialJackpot;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot409.Progressive;
using Slots.Common;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Core.ReelNetAPI;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.RegularReSpins.Processors
{
    internal class Slot409RegularEndReSpinsProcessor : IEndReSpinsProcessor
    {
        private readonly Slot409SocialJackpotController _socialJackpotController;
        private readonly Slot409BgIconsSetter _iconsSetterBase;
        private readonly FooterWinAmountController _winAmountController;
        private readonly IEventAggregator _eventAggregator;
        private readonly IReSpinsEndPopupController _endPopupController;
        private readonly Slot409SwitcherConfig _switcherConfig;
        private readonly IMultiModeSlotSwitcher _multiModeSlotSwitcher;
        private readonly Slot409StickyIconsController _stickyIconsController;
        private readonly ISpinStopFooter _footer;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot409ReSpinsPanelController _reSpinsPanelController;
        private readonly Slot409BowlProgressiveController _bowlProgressiveController;
        private readonly IActiveJackpotPanelController _jackpotPanel;

        public string ReSpinsType { get; }

        public Slot409RegularEndReSpinsProcessor(string reSpinsType, Slot409SocialJackpotController socialJackpotController, Slot409BgIconsSetter iconsSetter,
            IEventAggregator eventAggregator, IReSpinsEndPopupController endPopupController, IMultiModeSlotSwitcher multiModeSlotSwitcher, Slot409StickyIconsController stickyIconsController,
            Slot409SwitcherConfig switcherConfig, ISpinStopFooter footer, IResponseProvider<SpinResponse> responseProvider, 
            Slot409ReSpinsPanelController reSpinsPanelController, Slot409BowlProgressiveController bowlProgressiveController, IActiveJackpotPanelController jackpotPanel, FooterWinAmountController winAmountController)
        {
            _socialJackpotController = socialJackpotController;
            _iconsSetterBase = iconsSetter;
            _eventAggregator = eventAggregator;
            _endPopupController = endPopupController;
            _multiModeSlotSwitcher = multiModeSlotSwitcher;
            _stickyIconsController = stickyIconsController;
            _switcherConfig = switcherConfig;
            _footer = footer;
            _responseProvider = responseProvider;
            _reSpinsPanelController = reSpinsPanelController;
            _bowlProgressiveController = bowlProgressiveController;
            _jackpotPanel = jackpotPanel;
            _winAmountController = winAmountController;
            ReSpinsType = reSpinsType;
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            // Runs before anything else, so jackpot popups and the jackpot's footer addition come
            // before the end popup.
            await _socialJackpotController.ProcessAsync(token);

            // The response is read once here, before the popup is awaited; its WinAmount is what
            // the closing Win message carries.
            var spinResponse = _responseProvider.Current;

            _footer.ToBusySpin();
            _footer.SetReSpinMode(false);

            await _endPopupController.ShowPopupAsync(token);

            // Sticky icons are removed before background icons are set, and only after the end
            // popup has closed.
            _stickyIconsController.RemoveAll();
            _iconsSetterBase.SetRandomIconsForBg();

            _jackpotPanel.EnablePanel("BaseGame");
            // Setting the footer amount to zero also drops what the social jackpot step added; the
            // round's total is reported through the Win message below instead.
            _winAmountController.SetAmount(0);
            _reSpinsPanelController.Hide();
            _bowlProgressiveController.SetProgress();
            
            // The regular slot mode is switched in only after the respins panel is hidden and the
            // bowl progress is set.
            _multiModeSlotSwitcher.Switch(_switcherConfig.RegularSlotMode);

            // Busy-spin is set again after the switch; End and Win are then sent without being
            // awaited, and the footer moves to idle.
            _footer.ToBusySpin();

            _eventAggregator.SendMessageAsync<RespinEvents.End>();
            _eventAggregator.SendMessageAsync(new Win(spinResponse.WinAmount, 0));

            _footer.ToIdleSpin();
        }
    }
}
