/*
 * Ends a free-spins round by posting the switch back to the regular background, and returns an
 * already completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot383.FreeSpins
{
    public class Slot383EndFreeSpinsWorker : IWorker
    {
        public Slot383EndFreeSpinsWorker(
            ISlotSwitcherController slotSwitcherController)
        {
            _slotSwitcherController = slotSwitcherController;
        }

        /// <summary>
        /// Nothing is awaited, so the token goes unused and the work finishes before the method
        /// returns.
        /// </summary>
        public Task DoWorkAsync(CancellationToken token)
        {
            _slotSwitcherController.SwitchToRegular();
            return Task.CompletedTask;
        }


        private readonly ISlotSwitcherController _slotSwitcherController;
    }
}
