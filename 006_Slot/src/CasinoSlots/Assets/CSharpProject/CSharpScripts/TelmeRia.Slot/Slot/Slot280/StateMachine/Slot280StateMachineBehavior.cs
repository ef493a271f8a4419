/*
 * Adds re-spin rules to the base slot state machine. It lists the behaviors it needs, adds a
 * FreeSpinsRetrigger state and rewires the transitions between scatter, free spins, bonus, end of
 * re-spins and extra win. Each rewired transition is gated by a condition that
 * ConfigureTransitions looks up by name from the condition provider. Those conditions are checked
 * against the response held in ResponseHolder. Entry handlers on three states push that response
 * back into the machine as an event, so the conditional transitions leaving those states have a
 * response to evaluate.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot252.Transitions;
using Monosyne.Fsm;
using Slots.Common.API;

namespace TelmeRia.Slot.Slot.Slot280.StateMachine
{
    public class Slot280StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        /// <summary>
        /// Registers this behavior under the ReSpins kind, separate from the behaviors it depends
        /// on.
        /// </summary>
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.ReSpins;

        public Slot280StateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        /// <summary>
        /// The transitions below use states named Scatter, FreeSpin, Bonus and ExtraWin, so the
        /// behaviors that supply those states are listed here as requirements.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Scatter;
            yield return StateMachineBehavior.FreeSpin;
            yield return StateMachineBehavior.Bonus;
            yield return StateMachineBehavior.ExtraWin;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // Builds the response event inline from ResponseHolder.CurrentResponse, while the two
            // states below call SendResponseEvent instead.
            builder.AddResponseState("FreeSpinsRetrigger")
                .SubscribeOnEntered(() =>
                {
                    stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse));
                });

            // Re-sending the response on entering Scatter gives the Scatter to FreeSpinsRetrigger
            // transition a response to test.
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
            // This condition is a plain ICondition, not a response condition, so the Scatter
            // transition below wraps it for responses and casts it.
            var isFreeSpinsReTrigger = _conditionProvider.GetCondition<ICondition>(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup);
            var isFreeSpinsAndReSpinsEnd = _conditionProvider.GetCondition<IResponseCondition<TResponse>>("IsFreeSpinsAndReSpinsEnd");
            var isReSpinsEnd = _conditionProvider.GetCondition<IResponseCondition<TResponse>>(nameof(ConditionExtensions.IsReSpinsEnd));
            var bonusRecoveryToEndReSpinsCondition = _conditionProvider.GetCondition<IResponseCondition<TResponse>>(nameof(ConditionExtensions.IsBonusRecoveryToEndReSpins));
            // This is the inverse of the condition that guards the EndOfRespins to EndOfFreeSpins
            // exit, and it is passed to the extra-win transition at the end.
            var extraWinAfterReSpinsCondition = isFreeSpinsAndReSpinsEnd.GetInverted<TResponse, TResponse>().ToResponseCondition<TResponse>();
            var extraWinCondition = _conditionProvider.GetCondition<ICondition>(nameof(ConditionExtensions.IsExtraWin));

            // Scatter moves to FreeSpinsRetrigger only when the retrigger-popup condition holds.
            builder.From("Scatter")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("FreeSpinsRetrigger",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        (ICondition<TResponse, TResponse>)isFreeSpinsReTrigger.WrapForResponse<SpinResponse>()));

            builder.From("FreeSpinsRetrigger")
                .MakeTransitionTo<ScatterToFreeSpin<TResponse>>("FreeSpin",
                    t => new ScatterToFreeSpin<TResponse>(t, ResponseHolder));

            // Init recovery and the stop-time retrigger reuse the Slot252 transition types
            // unchanged.
            builder.From("InitGame")
                .MakeTransitionTo<Slot252InitToRespinsRecoveryTransition<TResponse>>("RespinsRecovery",
                    t => new Slot252InitToRespinsRecoveryTransition<TResponse>(t, ResponseHolder));

            builder.From("Stop")
                .MakeTransitionTo<Slot252StopToRespinsRetriggerTransition<TResponse>>("Respins",
                    t => new Slot252StopToRespinsRetriggerTransition<TResponse>(t, ResponseHolder)
                );

            builder.From("EndOfRespins")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("EndOfFreeSpins",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isFreeSpinsAndReSpinsEnd));

            // The inherited unconditional BonusToEndRespins transition is removed and replaced by
            // one that fires only when re-spins have ended.
            builder.From("Bonus")
                .RemoveTransitionTo<BonusToEndRespins<TResponse>>("EndOfRespins")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("EndOfRespins",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isReSpinsEnd));

            builder.From("BonusRecovery")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("EndOfRespins",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, bonusRecoveryToEndReSpinsCondition));

            // The existing extra-win transition is removed and re-added with both the extra-win
            // condition and extraWinAfterReSpinsCondition, the inverse of the condition on the
            // EndOfFreeSpins exit added above.
            builder.From("EndOfRespins")
                .RemoveTransitionTo<EndRespinsToExtraWinTransition<TResponse>>("ExtraWin")
                .MakeTransitionTo<EndRespinsToExtraWinTransition<TResponse>>("ExtraWin",
                    t => new EndRespinsToExtraWinTransition<TResponse>(t, ResponseHolder, extraWinCondition, extraWinAfterReSpinsCondition));
        }
    }
}
