/*
 * Adds this slot's layer to the game state machine. It requires the Common and ReSpin behaviors,
 * adds no states of its own and adds one transition from Idle to Bonus. That transition is guarded
 * by IdleToBonus, so it fires only for bonus responses.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot135.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot135.StateMachine
{
    public class Slot135StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType
        {
            get { return StateMachineBehavior.Slot134; }
        }
        
        public Slot135StateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Common;
            yield return StateMachineBehavior.ReSpin;
        }

        /// <summary>
        /// Left empty: every state this behavior uses comes from the required behaviors.
        /// </summary>
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // The factory receives the target state t and shares this behavior's response holder
            // with the transition.
            builder.From("Idle").MakeTransitionTo<IdleToBonus<TResponse>>("Bonus",
                t => new IdleToBonus<TResponse>(t, ResponseHolder));
        }
    }
}
