/*
 * Extends the base state-machine behavior for MultiSequentialBonus and requires the
 * MultipleScatters and ProgressiveWatermarks behaviors. It sends the response event on entering
 * "Scatter" and "EndOfFreeSpins". It also rewires two transitions using the shared response
 * holder.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot292
{
    public class Slot292StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public Slot292StateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder) { }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.MultiSequentialBonus;

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.MultipleScatters;
            yield return StateMachineBehavior.ProgressiveWatermarks;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            builder.OnState("Scatter").SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.OnState("EndOfFreeSpins").SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // Scatter can no longer go straight to RegularSpin through ScatterToRegularSpin, so
            // leaving Scatter depends on the other transitions configured for it.
            builder.From("Scatter").RemoveTransitionTo<ScatterToRegularSpin<TResponse>>("RegularSpin");
            // Adds a direct Idle to FreeSpin transition, built with the response holder, so free
            // spins can begin from idle.
            builder.From("Idle").MakeTransitionTo<BeginFreeSpinToFreeSpin<TResponse>>("FreeSpin", t =>
                new BeginFreeSpinToFreeSpin<TResponse>(t, ResponseHolder));
        }
    }
}
