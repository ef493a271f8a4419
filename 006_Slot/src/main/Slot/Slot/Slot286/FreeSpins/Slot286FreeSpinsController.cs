/*
 * Moves the game into and out of free spins. The start path switches the reels to free-spins mode,
 * reinitialises the nudging engine, loads the counter from the response and shows it. The end path
 * switches back to regular and returns the counter to its default state. Both paths run
 * synchronously and return a completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot286.Nudging;

namespace TelmeRia.Slot.Slot.Slot286.FreeSpins
{
    public class Slot286FreeSpinsController
    {
        private readonly Slot286FreeSpinsCounterController _counterController;
        private readonly Slot286OrdinaryNudgingComponent _nudgingComponent;
        private readonly ISlotSwitcherController _slotSwitcherController;

        public Slot286FreeSpinsController(
            ISlotSwitcherController slotSwitcherController,
            Slot286FreeSpinsCounterController counterController,
            Slot286OrdinaryNudgingComponent nudgingComponent
        )
        {
            _slotSwitcherController = slotSwitcherController;
            _counterController = counterController;
            _nudgingComponent = nudgingComponent;
        }

        /// <summary>
        /// Virtual, so a subclass can replace either path; the token is not used.
        /// </summary>
        public virtual Task BeginFreeSpinsAsync(CancellationToken token)
        {
            _slotSwitcherController.SwitchToFreeSpins();
            _nudgingComponent.ReInitEngine();
            _counterController.SetStartFreeSpins();
            _counterController.SetShowState();
            return Task.CompletedTask;
        }

        public virtual Task EndFreeSpinsAsync(CancellationToken token)
        {
            _slotSwitcherController.SwitchToRegular();
            _counterController.SetDefaultState();
            return Task.CompletedTask;
        }
    }
}
