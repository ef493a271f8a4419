/*
 * Worker that switches the slot switcher to regular mode and completes at once; the cancellation
 * token is not used.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot305.StateMachine.Workers.Regular
{
    internal class Slot305ActivateBaseGameModeWorker : IWorker
    {
        private readonly ISlotSwitcherController _slotSwitcher;

        public Slot305ActivateBaseGameModeWorker(ISlotSwitcherController slotSwitcher)
        {
            _slotSwitcher = slotSwitcher;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            _slotSwitcher.SwitchToRegular();
            return Task.CompletedTask;
        }
    }
}
