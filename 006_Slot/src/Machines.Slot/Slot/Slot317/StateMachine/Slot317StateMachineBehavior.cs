/*
 * Adds slot-specific states and transitions on top of the regular, re-spins, free-spins and
 * extra-win behaviors it requires. A retrigger detour runs Scatter to FreeSpinsRetrigger to
 * FreeSpin when the retrigger condition holds. MoveWalkingIcons leads through Stop into re-spins.
 * When re-spins end, EndOfRespins goes to EndOfFreeSpins if free spins and re-spins have both
 * ended, and its ExtraWin transition gets the inverse of that condition. All conditions are
 * fetched by name from the condition provider.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot252.Transitions;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot317.StateMachine
{
    internal class Slot317StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : Core.ReelNetAPI.SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot317;

        public Slot317StateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Regular;
            yield return StateMachineBehavior.Respins;
            yield return StateMachineBehavior.FreeSpins;
            yield return StateMachineBehavior.ExtraWin;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // The new state pushes the current response back into the machine as a ResponseEvent
            // when entered, built inline from ResponseHolder.
            builder.AddResponseState("FreeSpinsRetrigger").SubscribeOnEntered(() =>
            {
                stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse));
            });

            // Scatter and EndOfFreeSpins also emit the response on entry, but through the base
            // class helper.
            builder.OnState("Scatter").SubscribeOnEntered(() =>
            {
                SendResponseEvent(stm);
            });

            builder.OnState("EndOfFreeSpins").SubscribeOnEntered(() =>
            {
                SendResponseEvent(stm);
            });
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            var isFreeSpinsReTrigger = _conditionProvider.GetCondition<IResponseCondition<TResponse>>("IsFreeSpinsReTriggerActive");
            var isFreeSpinsAndReSpinsEnd = _conditionProvider.GetCondition<IResponseCondition<TResponse>>("IsFreeSpinsAndReSpinsEnd");
            // EndOfFreeSpins is given IsFreeSpinsAndReSpinsEnd and the ExtraWin transition its
            // negation, so on that condition the two never agree.
            var extraWinAfterReSpinsCondition = isFreeSpinsAndReSpinsEnd.GetInverted().ToResponseCondition();
            var extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");

            // Stop is reached from MoveWalkingIcons through a request transition whose action is
            // taken from the MakeRequest state.
            builder.From(state: "MoveWalkingIcons").BuildTransitionTo<MakeRequestToStopBeginRespins<TResponse>>(state: "Stop", t => new MakeRequestToStopBeginRespins<TResponse>((AbstractState)t, ResponseHolder)).TakeActionFromState("MakeRequest");
            builder.From(state: "Scatter").MakeTransitionTo<ConditionalResponseTransition<TResponse>>(state: "FreeSpinsRetrigger", t => new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder, isFreeSpinsReTrigger));
            builder.From(state: "FreeSpinsRetrigger").MakeTransitionTo<ScatterToFreeSpin<TResponse>>(state: "FreeSpin", t => new ScatterToFreeSpin<TResponse>((AbstractState)t, ResponseHolder));
            // InitGame can resume into RespinsRecovery, and Stop can enter Respins, using
            // transitions from the Slot252 set.
            builder.From(state: "InitGame").MakeTransitionTo<Slot252InitToRespinsRecoveryTransition<TResponse>>(state: "RespinsRecovery", t => new Slot252InitToRespinsRecoveryTransition<TResponse>(t, ResponseHolder));
            builder.From(state: "Stop").MakeTransitionTo<Slot252StopToRespinsRetriggerTransition<TResponse>>(state: "Respins", t => new Slot252StopToRespinsRetriggerTransition<TResponse>(t, ResponseHolder));
            builder.From(state: "EndOfRespins").MakeTransitionTo<ConditionalResponseTransition<TResponse>>(state: "EndOfFreeSpins", t => new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder, isFreeSpinsAndReSpinsEnd));
            // Any EndRespinsToExtraWinTransition to ExtraWin already on EndOfRespins is removed
            // first. Only this one remains, and it gets both the extra-win condition and the
            // inverted end condition.
            builder.From(state: "EndOfRespins").RemoveTransitionTo<EndRespinsToExtraWinTransition<TResponse>>(state: "ExtraWin").MakeTransitionTo<EndRespinsToExtraWinTransition<TResponse>>(state: "ExtraWin", t => new EndRespinsToExtraWinTransition<TResponse>((AbstractState)t, ResponseHolder, extraWinCondition, extraWinAfterReSpinsCondition));
        }
    }
}
