/*
 * Restores a respin session. It switches the slot to the configured respin mode and, only after
 * that switch completes, tells the respin controller to restore its respins.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot269.Respin;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Workers
{
    public class Slot333RestoreReSpinsTransitionControllerWorker : IWorker
    {
        private readonly IRespinController _controller;
        private readonly ISlotSwitcher _switcher;
        private readonly ISlotSwitcherModesEngineConfig _config;

        public Slot333RestoreReSpinsTransitionControllerWorker(IRespinController controller, ISlotSwitcher switcher, ISlotSwitcherModesEngineConfig config)
        {
            _controller = controller;
            _switcher = switcher;
            _config = config;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // If the switch is cancelled or fails, RestoreRespins is never reached.
            await _switcher.SwitchAsync(_config.RespinSlotMode, token);
            _controller.RestoreRespins();
        }
    }
}
