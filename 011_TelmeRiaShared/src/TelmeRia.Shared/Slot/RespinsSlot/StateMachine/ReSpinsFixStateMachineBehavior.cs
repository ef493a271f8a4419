/*
 * Sends an event into the same state machine as soon as a respin state is entered. BeginRespins,
 * EndOfRespins and RespinsRecovery send the held response, and Respins sends a SpinEvent. The
 * class adds no states or transitions and depends on ReSpinBehavior for the states it hooks.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using Monosyne.Fsm;


namespace TelmeRia.Shared.Slot.RespinsSlot.StateMachine {
    [Obsolete("Temporary solution until got rid off stm.Resume() in AnimationComponent")]
    public class ReSpinsFixStateMachineBehavior<TResponse>: StateMachineBehaviorBase<TResponse> where TResponse : TelmeRia.Core.ReelNetAPI.SpinResponse {
        public ReSpinsFixStateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder) { }
        
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.ReSpinsFixBehavior;
        
        
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior() {
            yield return StateMachineBehavior.ReSpinBehavior;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm) {
            // The lambda reads ResponseHolder.CurrentResponse when the state is entered, not when
            // it is configured, so each entry sends the response that is current at that moment.
            builder.OnState("BeginRespins").SubscribeOnEntered(() => stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
            builder.OnState("EndOfRespins").SubscribeOnEntered(() => stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
            builder.OnState("RespinsRecovery").SubscribeOnEntered(() => stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
            builder.OnState("Respins").SubscribeOnEntered(() => stm.SendEvent(new SpinEvent()));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder) {
        }
    }
}
