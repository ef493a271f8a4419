using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot278
{
    /// <summary>
    /// Slot 278's re-spins on the generic state machine: a response of re-spins takes the re-spins' transitions (the
    /// regular spin's come after them: a re-spin's response is a regular one too, no scatter, bonus or free spins).
    /// </summary>
    public class Slot278StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot278;

        public Slot278StateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.ReSpinBehavior;
            yield return StateMachineBehavior.ReSpinsExtraWin;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            builder.From("MakeRequest").RefreshTransitionTo<MakeRequestToStopRegularSpin<TResponse>>("Stop");
            builder.From("Stop").RefreshTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin");
            builder.From("ExtraWin").RefreshTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin");
        }
    }
}
