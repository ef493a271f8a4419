using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot231.DataProvider;

namespace TelmeRia.Slot.Slot.Slot231
{
    /// <summary>
    /// The bonus of slot 231 picks the mode of the free spins it starts (see <see cref="Slot231Constants.FreeSpinModeToId"/>):
    /// when a spin starts free spins of a mode, this tells the slot's listeners (footer, sounds) which one.
    /// </summary>
    internal class Slot231BonusComponent : SlotComponent, IRunnerComponent
    {
        private readonly ISlot231ResponseProvider _responseProvider;

        public Slot231BonusComponent(ISlot231ResponseProvider responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public void Run(Awaiter<bool> awaiter)
        {
            var current = _responseProvider.Current;
            var previousMode = _responseProvider.Previous?.FreeSpinsMode ?? 0;
            if (current != null && current.FreeSpinsMode > 0 && previousMode == 0)
            {
                MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.BonusStarted { FreeSpinModeId = current.FreeSpinsMode });
            }
        }
    }
}
