using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using ExclusiveState = Monosyne.Fsm.ExclusiveState;

namespace TelmeRia.Slot.EnvironmentComponents
{
    /// <summary>
    /// The extra win (big, mega, super win) of a spin that starts the bonus is shown before the bonus: such a stopped
    /// spin goes to the ExtraWin state first (the condition IsExtraWin), and from there on to the bonus.
    /// </summary>
    public class ExtraWinBeforeBonusStateMachineBehaviour<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public ExtraWinBeforeBonusStateMachineBehaviour(IConditionProvider conditionProvider, ResponseHolder<TResponse> responseHolder)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.ExtraWinBeforeBonus;

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
            yield return StateMachineBehavior.ExtraWin;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            if (stm.FindStateById("ExtraWin") != null)
                return;

            builder.AddResponseState("ExtraWin");
            builder.OnState("ExtraWin").SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            var isExtraWin = _conditionProvider.GetCondition<ICondition>("IsExtraWin");

            builder.From("Stop")
                   .MakeTransitionTo("ExtraWin", t => new StopToExtraWinBeforeBonus<TResponse>(t, ResponseHolder, isExtraWin))
                   .RefreshTransitionTo<StopToBonus<TResponse>>("Bonus");
            builder.From("ExtraWin")
                   .RemoveTransitionTo<StopToBonus<TResponse>>("Bonus")
                   .MakeTransitionTo("Bonus", t => new StopToBonus<TResponse>(t, ResponseHolder));
        }
    }

    /// <summary>From Stop to the extra win when the spin has an extra win and starts the bonus.</summary>
    public class StopToExtraWinBeforeBonus<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        private readonly ICondition _isExtraWin;

        public StopToExtraWinBeforeBonus(Monosyne.Fsm.AbstractState t, ResponseHolder<TResponse> h, ICondition isExtraWin) : base(t, h)
        {
            _isExtraWin = isExtraWin;
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) =>
            SpinOutcome.IsBonus(re.Response) && _isExtraWin.IsSatisfied();
    }
}
