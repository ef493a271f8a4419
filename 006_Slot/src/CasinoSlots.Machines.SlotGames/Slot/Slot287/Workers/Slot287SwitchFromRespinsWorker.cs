/*
 * Switches the slot out of respins mode. It picks the target mode from the current response and
 * runs the switcher's action for that mode on the frame pulse. The task ends when the switch
 * action finishes or the token is cancelled.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot287.Workers {
    internal class Slot287SwitchFromRespinsWorker : IWorker {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IActionSlotSwitcher _switcher;
        private readonly ISlotSwitcherConfig _config;
        private readonly IFramePulse _pulse;

        public Slot287SwitchFromRespinsWorker(
            IResponseProvider<SpinResponse> response,
            IActionSlotSwitcher switcher,
            ISlotSwitcherConfig config,
            IFramePulse pulse) {

            _response = response;
            _switcher = switcher;
            _config = config;
            _pulse = pulse;
        }

        public Task DoWorkAsync(CancellationToken token) {
            // A non-empty free spins list returns play to the free spin mode; an empty list
            // returns it to the regular mode.
            var switchType = _response.Current.FreeSpins.Count > 0 ?
                _config.FreeSpinSlotMode : _config.RegularSlotMode;
            return _pulse.StartActionAsync(
                _switcher.GetSwitchAction(switchType), token)
                .WithCancellation(token);
        }
    }
}
