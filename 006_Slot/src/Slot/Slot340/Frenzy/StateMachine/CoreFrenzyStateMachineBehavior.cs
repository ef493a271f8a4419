/*
 * Defines the frenzy states of a regular spin and how the machine moves through them. After a
 * stop, the frenzy conditions send the machine to BeginFrenzy, AnimFrenzy or EndFrenzy.
 * BeginFrenzy and AnimFrenzy lead to IdleFrenzy, from which the next spin passes through
 * FrenzyBeforeMakeRequest into MakeRequest. EndFrenzy returns to the regular Idle state, and on
 * game start a frenzy is resumed through FrenzyRecovery. The four conditions are looked up once in
 * the constructor and shared by the transitions.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.StateMachine {
    public class CoreFrenzyStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse {
        
        private readonly ICondition _isBeginFrenzy;
        private readonly ICondition _isEndFrenzy;
        private readonly ICondition _isFrenzy;
        private readonly ICondition _isFrenzyRecovery;

        public CoreFrenzyStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) : base(responseHolder) {
            _isBeginFrenzy = conditionProvider.GetCondition<ICondition>("IsFrenzyStart");
            _isEndFrenzy = conditionProvider.GetCondition<ICondition>("IsFrenzyEnd");
            _isFrenzy = conditionProvider.GetCondition<ICondition>("IsFrenzy");
            _isFrenzyRecovery = conditionProvider.GetCondition<ICondition>("IsFrenzyRecovery");
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.RegularSpinFrenzyStates;

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior() {
            yield return StateMachineBehavior.Core;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm) {
            builder
                .AddResponseState("BeginFrenzy")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder
                .AddResponseState("EndFrenzy")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder
                .AddResponseState("AnimFrenzy")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            // IdleFrenzy is the one frenzy response state that sends no response event on entry,
            // so the machine rests there until a transition out of it is taken.
            builder.AddResponseState("IdleFrenzy");
            
            builder
                .AddResponseState("FrenzyRecovery")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            // Unlike the response states, this plain ExclusiveState under stm sends a SpinEvent on
            // entry. Its one outgoing transition, set below, leads to MakeRequest.
            var st1 = new ExclusiveState(stm);
            st1.Id = "FrenzyBeforeMakeRequest";
            builder.AddState(st1).SubscribeOnEntered(() => stm.SendEvent(new SpinEvent()));            
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder) {
            // Recovery is entered from InitGame only when IsFrenzyRecovery holds.
            builder
                .From("InitGame")
                .MakeTransitionTo<ConditionalTransition>("FrenzyRecovery", t => new ConditionalTransition(t, _isFrenzyRecovery));

            // From recovery there is an always-true route to IdleFrenzy and a second route to
            // EndFrenzy guarded by IsFrenzyEnd.
            builder
                .From("FrenzyRecovery")
                .MakeTransitionTo<ConditionalTransition>("IdleFrenzy", t => new ConditionalTransition(t, true.ToCondition()))
                .MakeTransitionTo<ConditionalTransition>("EndFrenzy", t => new ConditionalTransition(t, _isEndFrenzy));

            // From IdleFrenzy the machine either goes to EndFrenzy when IsFrenzyEnd holds, or
            // starts the next spin through FrenzyToMakeRequest. The controller for that transition
            // reuses the regular idle-to-make-request action.
            builder
                .From("IdleFrenzy")
                .MakeTransitionTo<ConditionalTransition>("EndFrenzy", t => new ConditionalTransition(t, _isEndFrenzy))
                .BuildTransitionTo<FrenzyToMakeRequest>("FrenzyBeforeMakeRequest", t => new FrenzyToMakeRequest(t));

            // FrenzyBeforeMakeRequest is a pass-through state whose single exit goes into the
            // shared MakeRequest state.
            builder
                .From("FrenzyBeforeMakeRequest")
                .MakeTransitionTo<AcceptedTransition>("MakeRequest", t=> new AcceptedTransition(t, null));

            // After a stop, these three conditions select the next frenzy state. A spin that meets
            // none of them takes none of these transitions.
            builder
                .From("Stop")
                .MakeTransitionTo<ConditionalTransition>("EndFrenzy", t => new ConditionalTransition(t, _isEndFrenzy))
                .MakeTransitionTo<ConditionalTransition>("BeginFrenzy", t => new ConditionalTransition(t, _isBeginFrenzy))
                .MakeTransitionTo<ConditionalTransition>("AnimFrenzy", t => new ConditionalTransition(t, _isFrenzy));

            builder
                .From("BeginFrenzy")
                .MakeTransitionTo<ConditionalTransition>("IdleFrenzy", t => new ConditionalTransition(t, true.ToCondition()));

            // AnimFrenzy carries an always-true route back to IdleFrenzy next to the conditional
            // route to EndFrenzy.
            builder
                .From("AnimFrenzy")
                .MakeTransitionTo<ConditionalTransition>("IdleFrenzy", t => new ConditionalTransition(t, true.ToCondition()))
                .MakeTransitionTo<ConditionalTransition>("EndFrenzy", t => new ConditionalTransition(t, _isEndFrenzy))
                ;

            // EndFrenzy leads back to the regular Idle state through RegularSpinToIdle over the
            // shared ResponseHolder.
            builder
                .From("EndFrenzy")
                .BuildTransitionTo<RegularSpinToIdle<TResponse>>("Idle", t => new RegularSpinToIdle<TResponse>(t, ResponseHolder));

            // Stop also keeps a refreshed transition to ImmediatelyStop alongside the frenzy
            // transitions added above.
            builder
                .From("Stop")
                .RefreshTransitionTo<StopToImmediatelyStop<TResponse>>("ImmediatelyStop");
        }
    }
}
