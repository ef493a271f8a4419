/*
 * Switches the multi-mode slot to the free-spins engine index from the switcher config. It passes
 * the worker's token through and returns the switch task directly.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot414.Configs;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot414.FreeSpins.Workers
{
    public class Slot414FreeSpinsSwitcherWorker : IWorker
    {
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly Slot414SwitcherConfig _switcherConfig;
        public Slot414FreeSpinsSwitcherWorker(
            IMultiModeSlotSwitcher slotSwitcher,
            Slot414SwitcherConfig switcherConfig
        ) {
            _slotSwitcher = slotSwitcher;
            _switcherConfig = switcherConfig;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _slotSwitcher.SwitchAsync(_switcherConfig.FreeSpinsEngineIndex, token);
        }
    }
}
