/*
 * Drives entry into, restoration of and exit from respins. Starting clears the footer win unless
 * free spins are running, lights the respin lights, restores sticky icons, switches to the respin
 * slot mode and updates the counter. Restoring only re-shows lights, sticky icons and the panel.
 * Ending posts the final win, hides lights, unsticks icons, switches back to the regular mode,
 * hides the panel and announces that the end animation has completed.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot269.Events;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot253.Sticky;

using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot269.Respin
{
    internal class Slot269RespinController : IRespinController
    {
        private readonly ISlotSwitcher _switcher;
        private readonly IEventPublisher _publisher;
        private readonly ISlot253WinUpdater _updater;
        private readonly IRespinPanelController _panel;
        private readonly IStickyIconsController _sticky;
        private readonly IRespinLightsController _lights;
        private readonly ISlotSwitcherModesEngineConfig _config;
        private readonly IResponseProvider<SpinResponse> _response;

        public Slot269RespinController(
            IRespinPanelController panel,
            ISlotSwitcher switcher,
            IResponseProvider<SpinResponse> response,
            ISlot253WinUpdater updater,
            IRespinLightsController lights,
            IStickyIconsController sticky,
            ISlotSwitcherModesEngineConfig config,
            IEventPublisher publisher)
        {
            _panel = panel;
            _config = config;
            _lights = lights;
            _sticky = sticky;
            _updater = updater;
            _switcher = switcher;
            _response = response;
            _publisher = publisher;
        }

        public void StartRespins()
        {
            // During free spins the footer keeps its running total; otherwise respins start from
            // zero.
            if (_response.Current.TotalFreeSpins == 0)
            {
                _updater.ResetWin();
            }
            _lights.ShowLights();
            _sticky.RestoreStickyIcons();
            // The mode switch comes before the counter update, so the panel shows the current
            // response's respin count.
            _switcher.Switch(_config.RespinSlotMode);
            _panel.UpdateCounter(_response.Current.ReSpinCount);
        }

        public void RestoreRespins()
        {
            // Restoring does not switch slot mode or reset the win.
            _sticky.RestoreStickyIcons();
            _lights.ShowLights();
            _panel.Show();
        }

        public void EndRespin()
        {
            // The win is posted before the mode switches back, while the current response still
            // holds the respin result.
            _updater.UpdateWin();
            _lights.HideLights();
            _sticky.UnstickIcons();
            _switcher.Switch(_config.RegularSlotMode);
            _panel.Hide();
            // This message is sent last, after every visual step above.
            _publisher.SendMessage<ReSpinEndAnimationCompleted>();
        }
    }
}
