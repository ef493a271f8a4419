/*
 * Adds the Slot178 behavior to the game state machine on top of the Base and Feature behaviors. It
 * defines no states of its own. It registers two transitions out of the Scatter state, one to
 * RespinsRecovery and one to BeginRespins, and each is built with the shared response holder.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;
using TelmeRia.Slot.Slot.Slot178.Scatter.Transition;

namespace TelmeRia.Slot.Slot.Slot178.StateMachine
{
    public class Slot178StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        public Slot178StateMachineBehavior(ResponseHolder<TResponse> responseHolder) : 
            base(responseHolder)
        {
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.SlotUiType13;

        /// <summary>
        /// Lists Base and Feature as the behaviors this one requires.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
            yield return StateMachineBehavior.Feature;
        }

        /// <summary>
        /// Left empty, so this behavior contributes only transitions.
        /// </summary>
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }
        
        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            builder.From("Scatter")
                .MakeTransitionTo<Slot178ScatterToRespinsRecovery<TResponse>>("RespinsRecovery", t => new Slot178ScatterToRespinsRecovery<TResponse>(t, ResponseHolder));
            builder.From("Scatter")
                .MakeTransitionTo<Slot178ScatterToBeginRespins<TResponse>>("BeginRespins", t => new Slot178ScatterToBeginRespins<TResponse>(t, ResponseHolder));
        }
    }
}
