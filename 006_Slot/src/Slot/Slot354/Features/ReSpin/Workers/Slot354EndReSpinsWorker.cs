/*
 * Ends slot 354's re-spins in a fixed order. First the prizes are shown and awarded, then the end
 * popup is shown. After that the sticky icons are removed, the slot switches back to the regular
 * and free spin mode, the fake reels are refreshed and the footer leaves re-spin mode. The End
 * message goes out last. The token reaches only the awaited steps, so the synchronous ones are not
 * checked for cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Sticky;
using TelmeRia.Slot.Slot.Slot354.Switcher;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Workers
{
    /// <summary>The re-spins' end: their prizes are shown and won, the end popup shown, the sticky icons removed and the regular slot back.</summary>
    internal class Slot354EndReSpinsWorker : IWorker
    {
        private readonly Slot354EndRespinPrizesAwardController _prizesAwardController;
        private readonly IReSpinsEndPopupController _endPopupController;
        private readonly ISlot354StickyIconProcessor _stickyIconProcessor;
        private readonly Slot354SlotSwitcher _slotSwitcher;
        private readonly Slot354SlotSwitcherConfig _slotSwitcherConfig;
        private readonly ISpinStopFooter _footer;
        private readonly IFakeReelsController _fakeReels;
        private readonly IEventAggregator _eventAggregator;

        public Slot354EndReSpinsWorker(
            Slot354EndRespinPrizesAwardController prizesAwardController,
            IReSpinsEndPopupController endPopupController,
            ISlot354StickyIconProcessor stickyIconProcessor,
            Slot354SlotSwitcher slotSwitcher,
            Slot354SlotSwitcherConfig slotSwitcherConfig,
            ISpinStopFooter footer,
            IFakeReelsController fakeReels,
            IEventAggregator eventAggregator)
        {
            _prizesAwardController = prizesAwardController;
            _endPopupController = endPopupController;
            _stickyIconProcessor = stickyIconProcessor;
            _slotSwitcher = slotSwitcher;
            _slotSwitcherConfig = slotSwitcherConfig;
            _footer = footer;
            _fakeReels = fakeReels;
            _eventAggregator = eventAggregator;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The prizes finish before the popup opens, so the popup follows the award.
            await _prizesAwardController.ShowPrizesAsync(token);
            await _endPopupController.ShowPopupAsync(token);
            // The stuck icons leave before the switch, so the regular mode does not start with
            // them still over the reels.
            _stickyIconProcessor.RemoveIcons();
            // This mode serves both regular play and free spins, so it is the one used at the end
            // of re-spins.
            await _slotSwitcher.SwitchAsync(_slotSwitcherConfig.RegularAndFreeSpinSlotMode, token);
            // The fake reels are refreshed only after the switch has completed, so the refresh
            // happens with the regular mode set.
            _fakeReels.UpdateFakeReels();
            _footer.SetReSpinMode(false);
            // End is sent after every other step, so anything listening sees the slot already back
            // in regular mode.
            _eventAggregator.SendMessage<End>();
        }
    }
}
