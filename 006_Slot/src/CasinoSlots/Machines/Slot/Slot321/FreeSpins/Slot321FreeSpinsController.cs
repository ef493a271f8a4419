/*
 * Runs the Slot321 free-spins flow: entering, retriggering, ending and recovering the bonus mode.
 * Entering sends a message, switches the slot engine to free spins and waits for the start popup,
 * then resets the footer and redraws the reels. Ending marks the footer busy and waits for the end
 * popup, then sends a message, switches back to regular play, clears wins from the reels and
 * returns the footer to idle. Retrigger only refreshes the indicators and plays a sound. Recovery
 * switches engines and marks the footer busy without any popup, so the footer stays busy until the
 * end flow sets it idle.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot321.Footer;
using TelmeRia.Slot.Slot.Slot321.Response;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot321.FreeSpins
{
    internal class Slot321FreeSpinsController : IFreeSpinsController
    {
        private readonly ISpinStopFooter _footer;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISlotSwitcherController _slotSwitcher;
        private readonly IFreeSpinStartPopupController _freeSpinStartPopupController;
        private readonly IFreeSpinEndPopupController _freeSpinsEndController;
        private readonly Slot321FreeSpinsIndicatorController _freeSpinsIndicatorController;
        private readonly Slot321ViewReelsController _viewReelsController;
        private readonly Slot321FooterController _footerController;

        public Slot321FreeSpinsController(
            ISpinStopFooter footer,
            IEventAggregator eventAggregator,
            ISlotSwitcherController slotSwitcher,
            IFreeSpinStartPopupController freeSpinStartPopupController,
            IFreeSpinEndPopupController freeSpinsEndController,
            Slot321FreeSpinsIndicatorController freeSpinsIndicatorController, 
            Slot321ViewReelsController viewReelsController,
            Slot321FooterController footerController)
        {
            _footer = footer;
            _eventAggregator = eventAggregator;
            _slotSwitcher = slotSwitcher;
            _freeSpinStartPopupController = freeSpinStartPopupController;
            _freeSpinsEndController = freeSpinsEndController;
            _freeSpinsIndicatorController = freeSpinsIndicatorController;
            _viewReelsController = viewReelsController;
            _footerController = footerController;
        }

        /// <summary>
        /// The engine is switched before the popup opens, so the popup appears over the free-spins
        /// setup. The footer reset and reel redraw run only after the popup task completes.
        /// </summary>
        public async Task BeginFreeSpinsAsync(CancellationToken token)
        {
            _eventAggregator.SendMessageAsync<FreeSpinInResult>();
            _slotSwitcher.SwitchToFreeSpins();
            await _freeSpinStartPopupController.ShowPopupAsync(token);
            _footerController.Reset();
            _viewReelsController.ReplaceWithDrawableIndex();
        }

        /// <summary>
        /// No popup or engine change runs here; the returned task is already complete.
        /// </summary>
        public Task RetriggerFreeSpinsAsync(CancellationToken token)
        {
            _freeSpinsIndicatorController.UpdateIndicators();
            _freeSpinsIndicatorController.PlayRetriggerSound();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The footer goes busy first so spinning is not offered while the end popup is up.
        /// </summary>
        public async Task EndFreeSpinsAsync(CancellationToken token)
        {
            _footer.ToBusySpin();
            // If this await throws on cancellation, the message, the switch back to regular play
            // and the footer idle call after it do not run.
            await _freeSpinsEndController.ShowPopupAsync(token).WithCancellation(token);
            _eventAggregator.SendMessageAsync<Ended>();
            _slotSwitcher.SwitchToRegular();
            _viewReelsController.ReplaceWithNoWin();
            _footer.ToIdleSpin();
        }

        /// <summary>
        /// No popup or message is shown in recovery; the footer is left busy for the later end
        /// flow.
        /// </summary>
        public Task RecoveryFreeSpinsAsync(CancellationToken token)
        {
            _slotSwitcher.SwitchToFreeSpins();
            _footer.ToBusySpin();
            return Task.CompletedTask;
        }
    }
}
