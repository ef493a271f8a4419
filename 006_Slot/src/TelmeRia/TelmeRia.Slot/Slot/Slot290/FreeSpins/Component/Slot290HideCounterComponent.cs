/*
 * Hides the shared spin counter and resets its totals whenever the state machine enters either the
 * end-of-re-spins or the end-of-free-spins state. One handler serves both states; Subscribe
 * attaches it to each state's Entered event and Unsubscribe removes it from both.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot290.FreeSpins.Component
{
    public class Slot290HideCounterComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Counter.Slot290CounterController _counterController;

        public Slot290HideCounterComponent(IGameStateMachine<SpinResponse> stateMachine, Counter.Slot290CounterController counterController)
        {
            _stateMachine = stateMachine;
            _counterController = counterController;
        }
        
        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetEndOfReSpins().Entered += OnEndSpins;
            _stateMachine.GetEndOfFreeSpins().Entered += OnEndSpins;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetEndOfReSpins().Entered -= OnEndSpins;
            _stateMachine.GetEndOfFreeSpins().Entered -= OnEndSpins;
            base.Unsubscribe();
        }

        private void OnEndSpins()
        {
            // Hide posts the node's "default" state. ClearCounter then zeroes both stored totals
            // and sets the current-spin text back to 1, so the next feature's count starts from 1.
            _counterController.Hide();
            _counterController.ClearCounter();
        }
    }
}
