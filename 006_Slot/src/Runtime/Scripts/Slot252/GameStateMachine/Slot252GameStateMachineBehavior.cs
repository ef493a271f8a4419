/*
 * Adds Slot252 transitions on top of the base, respins, retrigger and recovery behaviors it
 * declares as required. It configures no states of its own and only wires three transitions:
 * InitGame to RespinsRecovery, Stop to Respins, and EndOfRespins to EndOfFreeSpins. The last of
 * these is guarded by a condition on the current and previous responses. Every transition receives
 * the shared ResponseHolder.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot252.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot252.GameStateMachine
{
    public class Slot252GameStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot252;

        public Slot252GameStateMachineBehavior(ResponseHolder<TResponse> responseHolder)
            : base(responseHolder)
        {
        }

        #region Overrides of StateMachineBehaviorBase

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
            yield return StateMachineBehavior.RespinsBase;
            yield return StateMachineBehavior.RespinsRetrigger;
            yield return StateMachineBehavior.RespinsRecovery;
        }

        /// <summary>
        /// Left empty because this behavior adds no states, only transitions between existing ones.
        /// </summary>
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            builder.From("InitGame")
                .MakeTransitionTo<Slot252InitToRespinsRecoveryTransition<TResponse>>(
                    "RespinsRecovery", t => new Slot252InitToRespinsRecoveryTransition<TResponse>(t, ResponseHolder));
            
            builder.From("Stop")
                .MakeTransitionTo<Slot252StopToRespinsRetriggerTransition<TResponse>>(
                    "Respins", t => new Slot252StopToRespinsRetriggerTransition<TResponse>(t, ResponseHolder));

            // True only when respins have just ended and the round counts as an extra win. Respins
            // have just ended when the previous response had respins and the current has none, no
            // free spins are queued, and some were played in total. For example, previous
            // ReSpinCount 1, current 0, FreeSpins empty, TotalFreeSpins 8 and an extra-win type
            // pass; with TotalFreeSpins 0 it fails.
            var endOfReSpinsAndFreeSpinsWithBigMegaWin = new ResponseFuncCondition<TResponse>((current, previous) =>
                current.FreeSpins.Count == 0 &&
                current.TotalFreeSpins > 0 &&
                current.ReSpinCount == 0 &&
                previous.ReSpinCount > 0 &&
                ExtraWinHelper.IsAnyExtraWin(current.WinType));

            // When the condition holds, the end of respins goes straight to the end of free spins
            // instead of taking whatever path the base behaviors define.
            builder.From("EndOfRespins")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                    "EndOfFreeSpins", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, endOfReSpinsAndFreeSpinsWithBigMegaWin));
        }

        #endregion
    }
}
