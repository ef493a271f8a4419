/*
 * Adds this slot's state-machine behavior on top of the Common and InfinityResponseWaitingMode
 * behaviors. It inserts a BeforeBonusAnimationsState in front of Bonus. Entering that state,
 * "Scatter" or "EndOfFreeSpins" sends the response event. Stop goes to ExtraWin under
 * BeforeBonusExtraWin, or to BeforeBonusAnimationsState when BonusToExtraWin does not hold and
 * IsBonus does. Bonus goes to ExtraWin under BonusToExtraWin, ExtraWin goes to
 * BeforeBonusAnimationsState under IsBonus, and BeforeBonusAnimationsState always leads to Bonus
 * through StopToBonus.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot283
{
    public class Slot283StateMachineBehavior<TResponse>: StateMachineBehaviorBase<TResponse> 
        where TResponse: SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public Slot283StateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) 
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot283;

        /// <summary>
        /// These behaviors are listed as prerequisites, so the states this class edits, such as
        /// Stop, Scatter and Bonus, must come from them.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Common;
            yield return StateMachineBehavior.InfinityResponseWaitingMode;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // AddResponseState creates the new state, while OnState below attaches handlers to
            // states that already exist.
            builder.AddResponseState(Slot283StateMachineStates.BeforeBonusAnimationsState)
                    .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.OnState("Scatter")
                    .SubscribeOnEntered(()=> SendResponseEvent(stm));

            builder.OnState("EndOfFreeSpins")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // Without this transition, Scatter has no direct route back to RegularSpin from this
            // behavior.
            builder.From("Scatter")
                    .RemoveTransitionTo<ScatterToRegularSpin<TResponse>>("RegularSpin");

            builder.From("Stop")
                     .RefreshTransitionTo<StopToImmediatelyStop<TResponse>>("ImmediatelyStop");
            
            var bonusToExtraWinCondition = _conditionProvider.GetCondition<IResponseCondition<TResponse>>("BonusToExtraWin");
            var bonusCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsBonus");
            var beforeBonusExtraWin = _conditionProvider.GetCondition<IResponseCondition<TResponse>>("BeforeBonusExtraWin");
            // The inverted condition keeps Stop's bonus route from taking responses that
            // BonusToExtraWin sends through ExtraWin.
            var isNotExtraWinCondition = bonusToExtraWinCondition.GetInverted();

            builder.From("Stop")
                     .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("ExtraWin",
                                                                                 t => new ConditionalResponseTransition<TResponse>(
                                                                                     t, ResponseHolder, beforeBonusExtraWin));

            builder.From("Stop")
                     .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                         Slot283StateMachineStates.BeforeBonusAnimationsState,
                         t => new ConditionalResponseTransition<TResponse>(
                             t, ResponseHolder, 
                             isNotExtraWinCondition.And(bonusCondition)));

            /////////////////
            //   Freespin  //
            /////////////////
            
            builder.From("Bonus")
                     .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("ExtraWin",
                                                                                 t => new ConditionalResponseTransition<TResponse>(
                                                                                     t, ResponseHolder, bonusToExtraWinCondition));

            // ExtraWin rejoins the bonus path here, so bonus animations run after the extra win in
            // either order of arrival.
            builder.From("ExtraWin")
                     .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(Slot283StateMachineStates.BeforeBonusAnimationsState,
                                                                                 t => new ConditionalResponseTransition<TResponse>(
                                                                                     t, ResponseHolder, bonusCondition));

            // Reuses the StopToBonus transition type for the last step, so Bonus is reached only
            // through the new intermediate state.
            builder.From(Slot283StateMachineStates.BeforeBonusAnimationsState)
                     .BuildTransitionTo<StopToBonus<TResponse>>("Bonus",
                                                                t => new StopToBonus<TResponse>(t, ResponseHolder));
        }
    }
}
