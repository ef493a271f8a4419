using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using ExclusiveState = Monosyne.Fsm.ExclusiveState;

namespace TelmeRia.Shared.ExternalBonusGame
{
    /// <summary>
    /// The external bonus game comes after the extra win: a stopped spin goes straight to the bonus only without an
    /// extra win (the condition IsBonusWithoutExtraWin); with one it goes to the ExtraWin state first, and from there to
    /// the bonus.
    /// </summary>
    public class ExternalBonusGameAfterExtraWinStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.ExternalBonusGameAfterExtraWin;

        public ExternalBonusGameAfterExtraWinStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.ExtraWin;
            yield return StateMachineBehavior.Bonus;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            var isBonusWithoutExtraWin = _conditionProvider.GetCondition<ICondition>("IsBonusWithoutExtraWin");
            builder.From("Stop")
                .RemoveTransitionTo<StopToBonus<TResponse>>("Bonus")
                .MakeTransitionTo<StopToBonusWithoutExtraWin>("Bonus", t => new StopToBonusWithoutExtraWin(t, ResponseHolder, isBonusWithoutExtraWin));
        }

        /// <summary>Still the machine's StopToBonus (the bonus animations are set on it), taken only without an extra win.</summary>
        private class StopToBonusWithoutExtraWin : StopToBonus<TResponse>
        {
            private readonly ICondition _condition;

            public StopToBonusWithoutExtraWin(Monosyne.Fsm.AbstractState t, ResponseHolder<TResponse> h, ICondition condition) : base(t, h)
            {
                _condition = condition;
            }

            protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => base.ResponseEventTest(re) && _condition.IsSatisfied();
        }
    }
}
