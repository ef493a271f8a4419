/*
 * Adds free-spin states and transitions to a game state machine, and declares that the request and
 * response behaviors must also be present. ConfigureStates hooks three states so that entering any
 * of them sends a response event to the machine. ConfigureTransitions wires a recovery path,
 * FreeSpinRecovery to ScattersRecovery to FreeSpin, and a trigger path, Stop to TriggerFreeSpins
 * to Scatter. Each transition object is built with the shared ResponseHolder, so all transitions
 * read the same response.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot311.StateMachine
{
    public class Slot311FreeSpinsStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.FreeSpin;

        public Slot311FreeSpinsStateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Request;
            yield return StateMachineBehavior.Response;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, Monosyne.Fsm.ExclusiveState stm)
        {
            // EndOfFreeSpins is reached with OnState and not created with AddResponseState, so
            // only its entry hook is added here.
            builder.OnState("EndOfFreeSpins").SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.AddResponseState("TriggerFreeSpins").SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.AddResponseState("ScattersRecovery").SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            builder.From("FreeSpinRecovery")
                .MakeTransitionTo<InitToFreeSpinRecovery<TResponse>>("ScattersRecovery",
                    t => new InitToFreeSpinRecovery<TResponse>((Monosyne.Fsm.AbstractState)t, ResponseHolder));

            builder.From("ScattersRecovery")
                .MakeTransitionTo<FreeSpinRecoveryToFreeSpin<TResponse>>("FreeSpin",
                    t => new FreeSpinRecoveryToFreeSpin<TResponse>((Monosyne.Fsm.AbstractState)t, ResponseHolder));

            builder.From("Stop")
                .MakeTransitionTo<StopToScatter<TResponse>>("TriggerFreeSpins", t =>
                    new StopToScatter<TResponse>((Monosyne.Fsm.AbstractState)t, ResponseHolder));

            // StopToScatter is reused here, so the step from TriggerFreeSpins to Scatter is built
            // the same way as the step from Stop to TriggerFreeSpins.
            builder.From("TriggerFreeSpins")
                .MakeTransitionTo<StopToScatter<TResponse>>("Scatter", t =>
                    new StopToScatter<TResponse>((Monosyne.Fsm.AbstractState)t, ResponseHolder));
        }
    }
}
