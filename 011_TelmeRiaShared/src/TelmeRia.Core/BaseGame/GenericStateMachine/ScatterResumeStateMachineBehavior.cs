using System.Collections.Generic;
using ExclusiveState = Monosyne.Fsm.ExclusiveState;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Core.BaseGame.GenericStateMachine
{
    /// <summary>
    /// The game goes on after the scatter game where it was: when the scatter came on the last free spin, from the
    /// scatter to the end of the free spins.
    /// </summary>
    public class ScatterResumeStateMachineBehavior : StateMachineBehaviorBase<SpinResponse>
    {
        public ScatterResumeStateMachineBehavior(ResponseHolder<SpinResponse> responseHolder) : base(responseHolder)
        {
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Scatters;

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            builder.From("Scatter")
                   .MakeTransitionTo("EndOfFreeSpins", t => new ScatterToEndFreespin<SpinResponse>(t, ResponseHolder))
                   .RefreshTransitionTo<ScatterToRegularSpin<SpinResponse>>("RegularSpin");
        }
    }
}
