/*
 * Adds this slot's states and transitions to the game state machine for responses of type
 * TResponse. It requires the GameState and Random behaviors and sends the response event each time
 * the Scatter state is entered. Scatter leads to ExtraWin through a StopToExtraWin transition.
 * ExtraWin returns to Scatter when the IsScatter condition holds.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;
using System.Collections.Generic;
using Monosyne.Scene;

namespace TelmeRia.Slot.Slot.Slot355.StateMachine
{
    public class Slot355SlotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot;
        private readonly IConditionProvider _conditionProvider;

        public Slot355SlotStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        /// <summary>
        /// The yielded behaviors are declared as requirements of this one.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.GameState;
            yield return StateMachineBehavior.Random;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            builder.OnState("Scatter")
                        .SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // Conditions are looked up by name once, when transitions are configured, and the same
            // instances are shared by every transition built here.
            var isExtraWin = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
            var isScatter = _conditionProvider.GetCondition<ICondition>("IsScatter");
            // Unlike the two plain conditions, this one is typed over a pair of TResponse values
            // and is handed to StopToExtraWin together with ResponseHolder.
            var startFreeSpinsCondition = _conditionProvider.GetCondition<ICondition<TResponse,TResponse>>("IsFreeSpinsStart");

            builder.From("Scatter").MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin", t => new StopToExtraWin<TResponse>(t, ResponseHolder, isExtraWin, startFreeSpinsCondition));
            // The return edge fires only while IsScatter holds, and its action is taken from the
            // StopToScatter<TResponse> transition between Stop and Scatter.
            builder.From("ExtraWin").BuildTransitionTo<ConditionalTransition>("Scatter", t => new ConditionalTransition(t, isScatter)).TakeActionFromTransition<StopToScatter<TResponse>>("Stop", "Scatter");
        }
    }
}
