/*
 * On each run, tells the slot switcher to switch to the regular slot mode taken from the switcher
 * config, then returns an already completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot317.SlotSwitcher
{
    public class Slot317ActiveBaseGameModeWorker : IWorker
    {
        private readonly ISlotSwitcherControllerWithModes _slotSwitcher;
        private readonly ISlotSwitcherModesEngineConfig _switcherConfig;

        public Slot317ActiveBaseGameModeWorker(ISlotSwitcherControllerWithModes slotSwitcher, ISlotSwitcherModesEngineConfig switcherConfig)
        {
            _slotSwitcher = slotSwitcher;
            _switcherConfig = switcherConfig;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The mode id is read from the config on every call rather than stored once in the
            // constructor.
            _slotSwitcher.SwitchToRegular(_switcherConfig.RegularSlotMode);
            return Task.CompletedTask;
        }
    }
}
