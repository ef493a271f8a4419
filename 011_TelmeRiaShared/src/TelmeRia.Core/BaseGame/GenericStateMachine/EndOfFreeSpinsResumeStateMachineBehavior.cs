using System.Collections.Generic;
using ExclusiveState = Monosyne.Fsm.ExclusiveState;
using AbstractState = Monosyne.Fsm.AbstractState;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Core.BaseGame.GenericStateMachine
{
    /// <summary>
    /// The game resumes on a start response whose last free spin was played but whose end of free spins was not shown:
    /// it goes from the start to the end of the free spins (their summary), and from there to idle.
    /// </summary>
    public class EndOfFreeSpinsResumeStateMachineBehavior : StateMachineBehaviorBase<SpinResponse>
    {
        public EndOfFreeSpinsResumeStateMachineBehavior(ResponseHolder<SpinResponse> responseHolder) : base(responseHolder)
        {
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.FreeSpinsCounter;

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            builder.From("InitGame")
                   .MakeTransitionTo("EndOfFreeSpins", t => new InitToEndFreeSpin<SpinResponse>(t, ResponseHolder));
        }
    }

    /// <summary>The start response is the end of the free spins: the last one was played, none are left.</summary>
    public class InitToEndFreeSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public InitToEndFreeSpin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) =>
            re.Response != null && SpinOutcome.IsFreeSpinsEnd(re.Response) && !SpinOutcome.IsScatter(re.Response) && !SpinOutcome.IsBonus(re.Response);
    }
}
