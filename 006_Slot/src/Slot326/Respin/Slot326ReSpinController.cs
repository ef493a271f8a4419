/*
 * Runs the start, restore and end of the re-spin mode. Each of these sends a respin event,
 * refreshes the fake reels and sets up the sticky icons, the footer and the re-spin panel.
 * Starting clears the icon positions, switches to the re-spin slot mode and sets the panel
 * counter. Restoring sets the footer counters and total win and shows the panel. Ending unsticks
 * the icons, switches back to the regular slot mode and hides the panel.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot269.Respin;
using TelmeRia.Slot.Slot.Slot326.Sticky;
using TelmeRia.Slot.Slot.Slot333.Respins;
using Monosyne.Scene.V3;
using System;
using Slots.Common;
using TelmeRia.Slot.Events;
using XLog;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot326.Respin
{
    public class Slot326ReSpinController : IRespinController
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger("Slot326ReSpinController");

        private readonly ISlotSwitcher _switcher;
        private readonly ISlot326ReSpinPanelController _panel;
        private readonly ISlot326StickyIconsController _sticky;
        private readonly ISlotSwitcherModesEngineConfig _config;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly ISpinStopFooter _footer;
        private readonly IFakeReelsController _fakeReels;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot333RespinClearIconsController _reSpinClearIconsController;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;

        public Slot326ReSpinController(
            ISlot326ReSpinPanelController panel,
            ISlotSwitcher switcher,
            IResponseProvider<SpinResponse> response,
            ISlot326StickyIconsController sticky,
            ISlotSwitcherModesEngineConfig config,
            ISpinStopFooter footer,
            IFakeReelsController fakeReels,
            IEventAggregator eventAggregator,
            Slot333RespinClearIconsController reSpinClearIconsController,
            IResponseProvider<SpinResponse> spinResponseProvider)
        {
            _panel = panel;
            _config = config;
            _sticky = sticky;
            _switcher = switcher;
            _response = response;
            _footer = footer;
            _fakeReels = fakeReels;
            _eventAggregator = eventAggregator;
            _reSpinClearIconsController = reSpinClearIconsController;
            _spinResponseProvider = spinResponseProvider;
        }

        public void StartRespins()
        {
            // Any exception is logged by its message only and is not rethrown. The steps after the
            // failing call are then skipped.
            try
            {
                _eventAggregator.SendMessage<RespinEvents.Start>();

                // When the response reports zero total free spins, the footer win is reset to 0.
                // Inside free spins, the footer win is left as it is.
                if (_response.Current.TotalFreeSpins == 0)
                {
                    _footer?.SetWin(0, 0);
                }

                _fakeReels.UpdateFakeReels();
                // Sticky icons are restored before the icon positions are cleared and before the
                // slot mode is switched.
                _sticky.RestoreStickyIcons();
                _reSpinClearIconsController.ClearIconPositionOnReel();
                _switcher.Switch(_config.RespinSlotMode);
                _panel.UpdateCounter(_response.Current.ReSpinCount);
            }
            catch (Exception ex)
            {

                Logger.Error("Error when start respin: " + ex.Message);
            }
        }

        public void RestoreRespins()
        {
            _eventAggregator.SendMessage<RespinEvents.Start>();

            _fakeReels.UpdateFakeReels();
            // Shows one less than CurrentFreeSpins. For example, CurrentFreeSpins 4 with
            // TotalFreeSpins 10 shows 3 of 10.
            _footer.SetFreeSpinsCounter(_spinResponseProvider.Current.CurrentFreeSpins - 1, _spinResponseProvider.Current.TotalFreeSpins);
            _footer.SetTotalWin(GetWinAmount());
            _sticky.RestoreStickyIcons();
            _reSpinClearIconsController.ClearIconPositionOnReel();
            // The panel is shown here, while StartRespins only updates the counter and switches
            // the mode.
            _panel.Show();
        }

        public void EndRespin()
        {
            _eventAggregator.SendMessage<RespinEvents.End>();
            _fakeReels.UpdateFakeReels();
            _footer.SetTotalWin(GetWinAmount());
            _footer.SetFreeSpinsCounter(_spinResponseProvider.Current.CurrentFreeSpins - 1, _spinResponseProvider.Current.TotalFreeSpins);
            // Icons are unstuck before switching back to the regular slot mode.
            _sticky.UnstickIcons();
            _switcher.Switch(_config.RegularSlotMode);
            _panel.Hide();
        }

        private long GetWinAmount()
        {
            // Uses FreeSpinsAmount when it is above zero and CollapsingWinAmount otherwise, cast
            // to long. For example, FreeSpinsAmount 0 and CollapsingWinAmount 250 give 250.
            return (long) (_response.Current.FreeSpinsAmount > 0 ?
                _response.Current.FreeSpinsAmount :
                _response.Current.CollapsingWinAmount);
        }
    }
}
