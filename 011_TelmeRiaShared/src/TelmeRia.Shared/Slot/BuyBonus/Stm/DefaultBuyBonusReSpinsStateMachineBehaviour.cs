/*
 * Adds one conditional transition to the game state machine and no states. It declares the common
 * and slot respins behaviours as required, so the Idle and BeginRespins states it links must come
 * from them. The condition is looked up by name when transitions are configured, so the buy bonus
 * condition registrar must have registered it before then.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Shared.Slot.BuyBonus.Stm
{
    /// <summary>
    /// The buy bonus of a slot whose bought bonus is its respins: from Idle the slot goes straight to BeginRespins
    /// when the spin was bought ("IsBuyBonusTriggered").
    /// </summary>
    public class DefaultBuyBonusReSpinsStateMachineBehaviour<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public DefaultBuyBonusReSpinsStateMachineBehaviour(ResponseHolder<TResponse> responseHolder,
            IConditionProvider conditionProvider)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.BuyBonus;

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Common;
            yield return StateMachineBehavior.SlotRespins;
        }

        /// <summary>
        /// Left empty, because this behaviour only adds a transition between existing states.
        /// </summary>
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            var buyBonusTriggered = _conditionProvider.GetCondition<ICondition>("IsBuyBonusTriggered");
            // The condition object is fetched once while transitions are configured, but its value
            // is checked each time the transition is evaluated.
            builder.From("Idle").MakeTransitionTo<ConditionalTransition>("BeginRespins",
                t => new ConditionalTransition(t, buyBonusTriggered));
        }
    }
}
