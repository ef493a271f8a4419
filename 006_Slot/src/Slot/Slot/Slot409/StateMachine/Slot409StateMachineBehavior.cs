/*
 * Extends the slot's game state machine on top of the standard, Slot252 and re-spins behaviors it
 * declares as required. A response event is sent on entering the Scatter state. Transitions link
 * Scatter, ExtraWin and Stop, driven by conditions looked up by name from the condition provider.
 * A recovery path runs from InitGame into RespinsRecovery.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot252.Transitions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot409.StateMachine
{
    /// <summary>
    /// State machine behavior for 409 slot game
    /// </summary>
    /// <inheritdoc cref="StateMachineBehaviorBase{TResponse}"/>
    public class Slot409StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
    where TResponse : SpinResponse
    {
        /// <summary>
        /// Held only to look up the conditions that ConfigureTransitions needs.
        /// </summary>
        private readonly IConditionProvider _conditionProvider;

        /// <inheritdoc />
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot409BehaviorType;

        public Slot409StateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        /// <inheritdoc />
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            // These behaviors are yielded so the base class brings them in. The transitions below
            // use states such as Stop, InitGame and RespinsRecovery, which ConfigureStates here
            // does not create.
            yield return StateMachineBehavior.StandardBehavior;
            yield return StateMachineBehavior.Slot252BehaviorType;
            yield return StateMachineBehavior.ReSpinsBehaviorType;
        }

        /// <inheritdoc />
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, Monosyne.Fsm.ExclusiveState stm)
        {
            // On entering Scatter, the current response is sent through stm, so listeners get it
            // at the scatter stage.
            builder.OnState("Scatter")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        /// <inheritdoc />
        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            var isExtraWin = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
            var startFreeSpinsCondition = _conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
            var isScatter = _conditionProvider.GetCondition<ICondition>("IsScatter");

            // Scatter goes to ExtraWin through isExtraWin. The extra response condition ignores
            // both of its arguments and only checks whether free spins start.
            builder.From("Scatter")
                .MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin",
                    t => new StopToExtraWin<TResponse>(t, ResponseHolder, isExtraWin,
                        new ResponseFuncCondition<SpinResponse>(
                            (response, spinResponse) => startFreeSpinsCondition.IsSatisfied())));

            // From ExtraWin, a conditional transition returns to Scatter while isScatter holds. It
            // takes its action from the Stop-to-Scatter transition.
            builder.From("ExtraWin")
                .BuildTransitionTo<ConditionalTransition>("Scatter", t => new ConditionalTransition(t, isScatter))
                .TakeActionFromTransition<StopToScatter<TResponse>>("Stop",
                    "Scatter");

            builder.From("Stop")
                .RefreshTransitionTo<StopToExtraWin<TResponse>>("ExtraWin");
            
            // InitGame gets a RespinsRecovery transition built from the Slot252 class, sharing
            // this behavior's response holder.
            builder.From("InitGame").MakeTransitionTo<Slot252InitToRespinsRecoveryTransition<TResponse>>("RespinsRecovery",
                t => new Slot252InitToRespinsRecoveryTransition<TResponse>(t, ResponseHolder));
        }
    }
}
