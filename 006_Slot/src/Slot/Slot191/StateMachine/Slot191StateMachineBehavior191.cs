/*
 * Adds two transitions out of the Scatter state for the scatter-respin behavior, one to
 * RespinsRecovery and one to BeginRespins. It requires the common behavior and adds no states of
 * its own. Both transition classes fire on the same test: the event's response is a scatter and
 * has a positive respin count.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot191.StateMachine
{
    internal class ScatterToRespinsRecovery<TResponse> : ResponseTransition<TResponse>
        where TResponse : SpinResponse
    {
        public ScatterToRespinsRecovery(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder) { }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // Example: IsScatter true with ReSpinCount 0 fails, while ReSpinCount 3 passes.
            return re.Response.IsScatter && re.Response.ReSpinCount > 0;
        }
    }

    internal class ScatterToBeginRespins<TResponse> : ResponseTransition<TResponse>
        where TResponse : SpinResponse
    {
        public ScatterToBeginRespins(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder) { }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return re.Response.IsScatter && re.Response.ReSpinCount > 0;
        }
    }

    public class Slot191StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.ScatterRespin;
        public Slot191StateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder) { }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Common;
        }

        /// <summary>
        /// Left empty because this behavior only wires transitions between states it does not
        /// create.
        /// </summary>
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // Each factory lambda receives the target state and shares the behavior's
            // ResponseHolder, so both transitions test the same held response.
            builder.From("Scatter")
                .MakeTransitionTo<ScatterToRespinsRecovery<TResponse>>(
                    "RespinsRecovery",
                    t => new ScatterToRespinsRecovery<TResponse>(t, ResponseHolder));

            builder.From("Scatter")
                .MakeTransitionTo<ScatterToBeginRespins<TResponse>>(
                    "BeginRespins",
                    t => new ScatterToBeginRespins<TResponse>(t, ResponseHolder));
        }
    }
}
