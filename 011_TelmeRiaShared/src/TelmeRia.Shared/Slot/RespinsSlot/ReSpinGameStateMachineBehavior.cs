/*
 * Extends a slot state machine with a respin round by adding four response states and wiring the
 * transitions that enter, loop through and leave them. A normal round reaches BeginRespins or
 * Respins through MakeRequest and Stop. Each respin then runs Respins, MakeRequest, Stop and back
 * to Respins, and the last one ends in EndOfRespins. Restored sessions go through RespinsRecovery
 * instead. Every response-aware transition is built with the inherited ResponseHolder, so they all
 * read the same current response.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Shared.Slot.RespinsSlot {
    public class ReSpinGameStateMachineBehavior<TResponse>: StateMachineBehaviorBase<TResponse> where TResponse : TelmeRia.Core.ReelNetAPI.SpinResponse {
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.ReSpinBehavior;

        public ReSpinGameStateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder) {
        }

        /// <summary>
        /// Declares SpinBehavior as a dependency. MakeRequest, Stop and the other source and target
        /// states used below are not added by this class.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior() {
            yield return StateMachineBehavior.SpinBehavior;
        }

        /// <summary>
        /// Registers the four respin states as response states. These names are the keys that the
        /// transitions below and the adapter's GetResponseState lookups refer to.
        /// </summary>
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm) {
            builder.AddResponseState("BeginRespins");

            builder.AddResponseState("Respins");

            builder.AddResponseState("EndOfRespins");

            builder.AddResponseState("RespinsRecovery");
        }


        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder) {
            // Three transitions of different types share the path from MakeRequest to Stop, one
            // for each respin phase. The Stop branches below repeat the same split into
            // BeginRespins, Respins and EndOfRespins.
            builder.From("MakeRequest")
                   .MakeTransitionTo<MakeRequestToStopBeginRespins<TResponse>>("Stop",
                        t => new MakeRequestToStopBeginRespins<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo<MakeRequestToStopRespins<TResponse>>("Stop",
                        t => new MakeRequestToStopRespins<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo<MakeRequestToEndRespins<TResponse>>("Stop",
                        t => new MakeRequestToEndRespins<TResponse>(t, ResponseHolder));

            builder.From("Stop")
                   .MakeTransitionTo<StopToBeginRespins<TResponse>>("BeginRespins",
                        t => new StopToBeginRespins<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo<StopToRespins<TResponse>>("Respins",
                        t => new StopToRespins<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo<StopToEndRespins<TResponse>>("EndOfRespins",
                        t => new StopToEndRespins<TResponse>(t, ResponseHolder, null));

            builder.From("BeginRespins")
                   .MakeTransitionTo<BeginRespinsToRespins<TResponse>>("Respins",
                        t => new BeginRespinsToRespins<TResponse>(t, ResponseHolder));

            // Respins leads back to MakeRequest, which closes the per-spin loop. Unlike the
            // others, this transition is not generic and gets no response holder.
            builder.From("Respins")
                   .MakeTransitionTo<RespinsToMakeRequest>(
                        "MakeRequest",
                        t => new RespinsToMakeRequest(t));

            // Four exits from the respin round, towards Idle, FreeSpin, EndOfFreeSpins or Scatter,
            // so a round can end in the base game or within a free-spin sequence.
            builder.From("EndOfRespins")
                   .MakeTransitionTo<EndRespinsToIdle<TResponse>>("Idle",
                        t => new EndRespinsToIdle<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo<EndRespinsToFreeSpin<TResponse>>("FreeSpin",
                        t => new EndRespinsToFreeSpin<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo<EndRespinsToEndFreeSpin<TResponse>>("EndOfFreeSpins",
                        t => new EndRespinsToEndFreeSpin<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo<EndRespinsToScatter<TResponse>>("Scatter",
                        t => new EndRespinsToScatter<TResponse>(t, ResponseHolder));

            // InitGame, FreeSpinRecovery, EndOfFreeSpins and BeginFreeSpins all lead into
            // RespinsRecovery, whose only exit goes to Respins.
            builder.From("InitGame")
                   .MakeTransitionTo<InitToRespinsRecovery<TResponse>>(
                        "RespinsRecovery", t => new InitToRespinsRecovery<TResponse>(t, ResponseHolder));

            builder.From("FreeSpinRecovery")
                   .MakeTransitionTo<FreeSpinRecoveryToRespinsRecovery<TResponse>>(
                        "RespinsRecovery", t => new FreeSpinRecoveryToRespinsRecovery<TResponse>(t, ResponseHolder));

            builder.From("EndOfFreeSpins")
                   .MakeTransitionTo<EndFreeSpinToRespinRecovery<TResponse>>(
                        "RespinsRecovery", t => new EndFreeSpinToRespinRecovery<TResponse>(t, ResponseHolder));

            builder.From("BeginFreeSpins")
                   .MakeTransitionTo<BeginFreeSpinToRespinRecovery<TResponse>>(
                        "RespinsRecovery", t => new BeginFreeSpinToRespinRecovery<TResponse>(t, ResponseHolder));

            builder.From("RespinsRecovery")
                   .MakeTransitionTo<RespinsRecoveryToRespin<TResponse>>(
                        "Respins", t => new RespinsRecoveryToRespin<TResponse>(t, ResponseHolder));

            // Bonus can enter the round at any phase: directly to BeginRespins, Respins or
            // EndOfRespins.
            builder.From("Bonus")
                   .MakeTransitionTo<BonusToBeginRespins<TResponse>>("BeginRespins",
                        t => new BonusToBeginRespins<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo<BonusToRespins<TResponse>>("Respins",
                        t => new BonusToRespins<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo<BonusToEndRespins<TResponse>>(
                        "EndOfRespins",
                        t => new BonusToEndRespins<TResponse>(t, ResponseHolder));
        }
    }
}
