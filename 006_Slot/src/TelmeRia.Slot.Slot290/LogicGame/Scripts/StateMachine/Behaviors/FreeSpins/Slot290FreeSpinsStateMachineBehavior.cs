/*
 * Adds free-spin states and transitions to the shared game state machine and declares Base and
 * Scatter as behaviors it depends on. Entering ScatterCounters, EndOfFreeSpins or Scatter sends a
 * response event. When free spins start, the flow runs from Stop or ExtraWin into ScatterCounters
 * and then on to Scatter.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot290.StateMachine
{
    public class Slot290FreeSpinsStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.ReSpins;

        public Slot290FreeSpinsStateMachineBehavior(
            ResponseHolder<TResponse> responseHolder,
            IConditionProvider conditionProvider) :
            base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
            yield return StateMachineBehavior.Scatter;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // AddResponseState creates ScatterCounters here, while OnState attaches entry handlers
            // to states that are already in the builder.
            builder.AddResponseState("ScatterCounters")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.OnState("EndOfFreeSpins")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.OnState("Scatter")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // Both conditions are looked up by name once, while transitions are configured.
            var triggerFs = _conditionProvider
                .GetCondition<IResponseCondition<TResponse>>("IsFreeSpinsStart");
            var extraWin = _conditionProvider
                .GetCondition<ICondition>("IsExtraWin");
            
            // From Stop, the move to ScatterCounters needs the free-spin trigger and no extra win.
            // If IsExtraWin is true, this path is blocked and only the ExtraWin route below
            // reaches ScatterCounters.
            builder.From("Stop")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                    "ScatterCounters",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        triggerFs.And(extraWin.WrapForResponse<TResponse>().GetInverted())));

            // After ExtraWin, the free-spin trigger alone decides the move to ScatterCounters.
            builder.From("ExtraWin")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                    "ScatterCounters",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, triggerFs));

            // ScatterCounters always continues to Scatter through StopToScatter.
            builder.From("ScatterCounters")
                .MakeTransitionTo<StopToScatter<TResponse>>(
                    "Scatter",
                    t => new StopToScatter<TResponse>(t, ResponseHolder));
        }
    }
}
