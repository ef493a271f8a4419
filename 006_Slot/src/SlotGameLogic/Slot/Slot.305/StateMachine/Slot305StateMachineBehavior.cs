/*
 * Adds game-specific states and transitions to the shared slot state machine, on top of the base
 * game, respins recovery, respins and extra win behaviors it declares as required. Named
 * conditions from the injected provider gate the free-spins retrigger path. They also gate the two
 * exits from EndOfRespins, which use one condition and its inverse.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot252.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot305.StateMachine
{
    internal class Slot305StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;
        
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot027;
        
        public Slot305StateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }
        
        /// <summary>
        /// Each yielded behavior is required alongside this one; states used in
        /// ConfigureTransitions such as InitGame, Stop and EndOfRespins are not created in this
        /// class.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.BaseGame;
            yield return StateMachineBehavior.RespinsRecovery;
            yield return StateMachineBehavior.Respins;
            yield return StateMachineBehavior.ExtraWin;
        }
        
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // A new state that, on entry, sends the holder's current response into the machine as
            // a ResponseEvent.
            builder.AddResponseState("FreeSpinsRetrigger")
                .SubscribeOnEntered(() => { stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)); });
            
            // The Scatter and EndOfFreeSpins states also re-send the response on entry, through
            // the base class helper.
            builder.OnState("Scatter")
                .SubscribeOnEntered(() => { SendResponseEvent(stm); });
            
            builder.OnState("EndOfFreeSpins")
                .SubscribeOnEntered(() => { SendResponseEvent(stm); });
        }
        
        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // The conditions are fetched on each call and captured by the transition factories
            // below.
            var isFreeSpinsReTrigger = _conditionProvider.GetCondition<IResponseCondition<TResponse>>("IsFreeSpinsReTriggerActive");
            var isFreeSpinsAndReSpinsEnd = _conditionProvider.GetCondition<IResponseCondition<TResponse>>("IsFreeSpinsAndReSpinsEnd");
            // Inverse of isFreeSpinsAndReSpinsEnd, turned back into a response condition so the
            // ExtraWin transition can check it against the response.
            var extraWinAfterReSpinsCondition = isFreeSpinsAndReSpinsEnd
                .GetInverted()
                .ToResponseCondition();
            var extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");

            // Scatter branches to FreeSpinsRetrigger only when the retrigger condition holds;
            // FreeSpinsRetrigger then moves on to FreeSpin.
            builder.From("Scatter")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                    "FreeSpinsRetrigger", 
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isFreeSpinsReTrigger));

            builder.From("FreeSpinsRetrigger")
                .MakeTransitionTo<ScatterToFreeSpin<TResponse>>(
                    "FreeSpin", 
                    t => new ScatterToFreeSpin<TResponse>(t, ResponseHolder));

            // The startup and stop paths reuse another game's transitions into RespinsRecovery and
            // Respins.
            builder.From("InitGame")
                .MakeTransitionTo<Slot252InitToRespinsRecoveryTransition<TResponse>>(
                    "RespinsRecovery",
                    t => new Slot252InitToRespinsRecoveryTransition<TResponse>(t, ResponseHolder));
            
            builder.From("Stop")
                .MakeTransitionTo<Slot252StopToRespinsRetriggerTransition<TResponse>>(
                    "Respins", 
                    t => new Slot252StopToRespinsRetriggerTransition<TResponse>(t, ResponseHolder));
            
            // From EndOfRespins, EndOfFreeSpins is taken when free spins and respins have both
            // ended; the ExtraWin transition below requires the opposite, plus the extra-win
            // condition.
            builder.From("EndOfRespins")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                    "EndOfFreeSpins", 
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isFreeSpinsAndReSpinsEnd));

            // Any existing transition of this type to ExtraWin is removed first, so that only the
            // rebuilt one carrying both conditions remains.
            builder.From("EndOfRespins")
                .RemoveTransitionTo<EndRespinsToExtraWinTransition<TResponse>>("ExtraWin")
                .MakeTransitionTo<EndRespinsToExtraWinTransition<TResponse>>("ExtraWin", 
                    t => new EndRespinsToExtraWinTransition<TResponse>(t, ResponseHolder, extraWinCondition, extraWinAfterReSpinsCondition));
        }
    }
}
