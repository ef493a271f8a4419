/*
 * Adds a Slot235 behaviour to the game state machine. It requires the reel stop and reel spin
 * behaviours, adds no states of its own, and wires a single transition from Stop to Scatter. That
 * transition reads the shared response holder and fires only when the spin response has free spins
 * and is marked as a scatter.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot235.StateMachine
{
    public class Slot235StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot235;

        public Slot235StateMachineBehavior(ResponseHolder<TResponse> responseHolder)
            : base(responseHolder) { }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.ReelStop;
            yield return StateMachineBehavior.ReelSpin;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            //NOTE: empty
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            builder.From("Stop")
                .MakeTransitionTo("Scatter", t => new Slot235StopToScatterTransition<TResponse>(t, ResponseHolder));
        }
    }

    class Slot235StopToScatterTransition<TResponse> : ResponseTransition<TResponse>
        where TResponse : SpinResponse

    {
        public Slot235StopToScatterTransition(AbstractState targetState, ResponseHolder<TResponse> responseHolder) 
            : base(targetState, responseHolder) { }

        /// <summary>
        /// Both conditions must hold: 5 free spins without IsScatter, or IsScatter with 0 free
        /// spins, does not take this transition.
        /// </summary>
        protected override bool ResponseEventTest(TelmeRia.Core.BaseGame.GameStateMachine.Events.ResponseEvent<TResponse> response) 
            => response.Response.FreeSpins.Count > 0 && response.Response.IsScatter;
    }
}
