/*
 * Adds the frenzy collect step to the spin state machine. When IsFrenzy holds after MakeRequest,
 * the machine enters FrenzyIconsUpdate, which sends the response event on entry, and it then
 * continues to Stop. It declares the Core behavior and the frenzy states behavior as required.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.StateMachine {
    public class CollectFrenzyStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse {
        private readonly IConditionProvider _conditionProvider;

        public CollectFrenzyStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) :
            base(responseHolder) {
            _conditionProvider = conditionProvider;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Frenzy;

        /// <summary>
        /// RegularSpinFrenzyStates is the behavior type of CoreFrenzyStateMachineBehavior, so this
        /// collect step is layered on top of the core frenzy states.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior() {
            yield return StateMachineBehavior.Core;
            yield return StateMachineBehavior.RegularSpinFrenzyStates;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm) {
            builder
                .AddResponseState("FrenzyIconsUpdate")
                .SubscribeOnEntered(() => SendResponseEvent(stm));            
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder) {
            // The condition is resolved once here, when transitions are configured, and the same
            // instance guards the transition every time it is checked.
            var isFrenzy = _conditionProvider.GetCondition<ICondition>("IsFrenzy");
            
            builder
                .From("MakeRequest")
                .MakeTransitionTo<ConditionalTransition>("FrenzyIconsUpdate", t => new ConditionalTransition(t, isFrenzy));

            // The step on to Stop is built with MakeRequestToStopRegularSpin over the shared
            // ResponseHolder. It takes its action from the MakeRequest state instead of defining
            // one here.
            builder
                .From("FrenzyIconsUpdate")
                .BuildTransitionTo<MakeRequestToStopRegularSpin<TResponse>>("Stop", t => new MakeRequestToStopRegularSpin<TResponse>(t, ResponseHolder))
                .TakeActionFromState("MakeRequest");
        }
    }
}
