/*
 * Adds the silent respin state and its transitions on top of the base and respins behaviors.
 * Entering the new state, the end-of-respins state, the begin-respins state or the
 * respins-recovery state sends a response event. Silent respin can be entered from Stop, InitGame
 * and Scatter, and it leads only back to Stop. End-of-respins gets a rebuilt route to Idle, and
 * Bonus gets rebuilt routes into the respins states.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot112.Transitions;
using Monosyne.Fsm;
using GSMLocalStates = TelmeRia.Core.BaseGame.GameStateMachine.GameStates;
using RespinsStateMachineStates = TelmeRia.Core.BaseGame.GameStateMachine.GameStates;


namespace TelmeRia.Slot.Slot.Slot112.StateMachine
{
    public class Slot112StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot112;

        public Slot112StateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
        }

        /// <summary>
        /// These two behaviors are listed as required because this behavior's states and
        /// transitions refer to their states.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
            yield return StateMachineBehavior.Respins;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // Silent respin is added as a response state. On entry it sends the response event,
            // which the outgoing transition tests.
            builder.AddResponseState(Slot112StateMachineStates.SilentRespin).SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.OnState(RespinsStateMachineStates.EndOfRespins).SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.OnState(RespinsStateMachineStates.BeginRespins).SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.OnState(RespinsStateMachineStates.RespinsRecovery).SubscribeOnEntered(() =>
            {
                SendResponseEvent(stm);
            });
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // The move from Stop happens only when StopToSilentRespin's response test passes.
            builder.From(GSMLocalStates.Stop)
                .MakeTransitionTo(Slot112StateMachineStates.SilentRespin,
                    (t) => new StopToSilentRespin<TResponse>(t, ResponseHolder));

            // Once a silent respin has run, the machine returns to Stop, where the test can pick
            // another silent respin.
            builder.From(Slot112StateMachineStates.SilentRespin)
                .MakeTransitionTo(GSMLocalStates.Stop, (t) => new SilentRespinToStop<TResponse>(t, ResponseHolder));

            // Entering from InitGame lets a silent respin start directly when the game starts.
            builder.From(GSMLocalStates.InitGame)
                .MakeTransitionTo(Slot112StateMachineStates.SilentRespin,
                    (t) => new InitToSilentRespin<TResponse>(t, ResponseHolder));

            builder.From(GSMLocalStates.Scatter)
                .MakeTransitionTo(Slot112StateMachineStates.SilentRespin,
                    (t) => new ScatterToSilentRespin<TResponse>(t, ResponseHolder));

            // The existing EndRespinsToIdle is removed and rebuilt to take its action from
            // RegularSpinToIdle. The routes to FreeSpin, EndOfFreeSpins and Scatter are then
            // refreshed.
            builder.From(RespinsStateMachineStates.EndOfRespins)
                .RemoveTransitionTo<EndRespinsToIdle<TResponse>>(RespinsStateMachineStates.Idle)
                .BuildTransitionTo(RespinsStateMachineStates.Idle,
                    (t) => new EndRespinsToIdle<TResponse>(t, ResponseHolder))
                .TakingActionFromOther<Core.BaseGame.GameStateMachine.Transitions.RegularSpinToIdle<TResponse>>(GSMLocalStates.RegularSpin)
                .Then()
                .RefreshTransitionTo<EndRespinsToFreeSpin<TResponse>>(GSMLocalStates.FreeSpin)
                .RefreshTransitionTo<EndRespinsToEndFreeSpin<TResponse>>(GSMLocalStates.EndOfFreeSpins)
                .RefreshTransitionTo<EndRespinsToScatter<TResponse>>(GSMLocalStates.Scatter);

            // Each Bonus-to-respins transition is removed and rebuilt in the same way:
            // BeginRespins, Respins and EndOfRespins each take their action from the matching
            // transition out of Stop.
            builder.From(GSMLocalStates.Bonus)
                .RemoveTransitionTo<BonusToBeginRespins<TResponse>>(RespinsStateMachineStates.BeginRespins)
                    .BuildTransitionTo(RespinsStateMachineStates.BeginRespins, (t) => new BonusToBeginRespins<TResponse>(t, ResponseHolder))
                        .TakingActionFromOther<StopToBeginRespins<TResponse>>(GSMLocalStates.Stop)
                        .Then()
                        .RemoveTransitionTo<BonusToRespins<TResponse>>(RespinsStateMachineStates.Respins)
                    .BuildTransitionTo(RespinsStateMachineStates.Respins, (t) => new BonusToRespins<TResponse>(t, ResponseHolder))
                        .TakingActionFromOther<StopToRespins<TResponse>>(GSMLocalStates.Stop)
                        .Then()
                        .RemoveTransitionTo<BonusToEndRespins<TResponse>>(RespinsStateMachineStates.EndOfRespins)
                    .BuildTransitionTo(RespinsStateMachineStates.EndOfRespins, (t) => new BonusToEndRespins<TResponse>(t, ResponseHolder))
                        .TakingActionFromOther<StopToEndRespins<TResponse>>(GSMLocalStates.Stop);
        }
        
    }
}
