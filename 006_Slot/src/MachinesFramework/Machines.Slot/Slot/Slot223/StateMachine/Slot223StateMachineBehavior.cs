/*
 * State-machine behavior for this slot that builds on Core and adds no states. Its only change is
 * on the InitGame-to-Scatter transition, which it swaps for Slot223InitToScatter. As a result, the
 * init state moves to scatter only for a scatter response that is not a bonus.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using Monosyne.Fsm;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot223.StateMachine
{
    public class Slot223StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType
        {
            get { return StateMachineBehavior.Slot223; }
        }

        public Slot223StateMachineBehavior(ResponseHolder<TResponse> responseHolder)
            : base(responseHolder)
        {
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Core;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // The existing InitToScatter transition is removed first, then the replacement is
            // built with the same target state and the shared ResponseHolder.
            builder
                .From("InitGame")
                .RemoveTransitionTo<InitToScatter<TResponse>>("Scatter")
                .MakeTransitionTo<Slot223InitToScatter<TResponse>>("Scatter", t => new Slot223InitToScatter<TResponse>(t, ResponseHolder));
        }
    }
}
