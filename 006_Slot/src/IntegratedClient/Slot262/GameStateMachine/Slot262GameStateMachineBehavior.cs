/*
 * Declares this game's ScatterRespins state machine behaviour. It requires the Free, Scatters,
 * Respins and ScatterReels behaviours, adds no states of its own, and adds three transitions into
 * respin states. Those transitions reuse transition classes from other games, and each one
 * receives the shared response holder.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot178.Scatter.Transition;
using TelmeRia.Slot.Slot.Slot252.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot262.GameStateMachine
{
    public class Slot262GameStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.ScatterRespins;

        public Slot262GameStateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        { }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Free;
            yield return StateMachineBehavior.Scatters;
            yield return StateMachineBehavior.Respins;
            yield return StateMachineBehavior.ScatterReels;
        }

        /// <summary>
        /// No states are added here, so every state name used in the transitions below comes from
        /// elsewhere.
        /// </summary>
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm) { }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // Each transition object gets ResponseHolder, which lets it check the spin response.
            // This one goes from InitGame to RespinsRecovery.
            builder
                .From("InitGame")
                .MakeTransitionTo<Slot252InitToRespinsRecoveryTransition<TResponse>>(
                    "RespinsRecovery",
                    t => new Slot252InitToRespinsRecoveryTransition<TResponse>(t, ResponseHolder));

            // From Stop into Respins, using the retrigger transition.
            builder
                .From("Stop")
                .MakeTransitionTo<Slot252StopToRespinsRetriggerTransition<TResponse>>(
                    "Respins",
                    t => new Slot252StopToRespinsRetriggerTransition<TResponse>(t, ResponseHolder));

            // From Scatter into RespinsRecovery.
            builder
                .From("Scatter")
                .MakeTransitionTo<Slot178ScatterToRespinsRecovery<TResponse>>(
                    "RespinsRecovery",
                    t => new Slot178ScatterToRespinsRecovery<TResponse>(t, ResponseHolder));
        }
    }
}
