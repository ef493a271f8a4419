/*
 * Runs the switcher's action for the configured respin slot mode on the frame pulse, returning a
 * task that ends when the switch finishes or the token is cancelled.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot287.Workers {
    internal class Slot287SwitchToRespinsWorker : IWorker {
        private readonly IActionSlotSwitcher _switcher;
        private readonly ISlotSwitcherConfig _config;
        private readonly IFramePulse _pulse;

        public Slot287SwitchToRespinsWorker(
            IActionSlotSwitcher switcher,
            ISlotSwitcherConfig config, 
            IFramePulse pulse) {

            _switcher = switcher;
            _config = config;
            _pulse = pulse;
        }

        public Task DoWorkAsync(CancellationToken token) {
            return _pulse.StartActionAsync(
                _switcher.GetSwitchAction(
                    _config.RespinSlotMode), token)
                .WithCancellation(token);
        }
    }
}
