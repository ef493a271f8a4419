/*
 * Moves from CompleteMiniSlots to SwitchEngine on any response event, since its test ignores both
 * the response and the zone state.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Events;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot118.Transitions
{
    internal class Slot118CompleteMiniSlotsToSwitchEngine<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        
        public Slot118CompleteMiniSlotsToSwitchEngine(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : 
            base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // Any gating therefore has to happen on the way into CompleteMiniSlots, which
            // Slot118StopToCompleteMiniSlots guards with the zone flag and free-spin counts.
            return true;
        }
    }
}
