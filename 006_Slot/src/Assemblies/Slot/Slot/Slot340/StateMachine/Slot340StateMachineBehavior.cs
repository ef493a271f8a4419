/*
 * Declares a state machine behavior of type BaseGameFreeSpinInFreeSpin that depends on the base
 * game, jackpot and machine jackpot behaviors. It adds no states and changes only one transition:
 * the ExtraWin transition out of Stop is removed.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot340.StateMachine
{
    public class Slot340StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public Slot340StateMachineBehavior(ResponseHolder<TResponse> responseHolder,
            IConditionProvider conditionProvider) : base(
            responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.BaseGameFreeSpinInFreeSpin;

        /// <summary>
        /// Yielded lazily in this order.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.BaseGame;
            yield return StateMachineBehavior.Jackpots;
            yield return StateMachineBehavior.MachineJackpots;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // After this, reaching Stop no longer leads through StopToExtraWin into ExtraWin;
            // other transitions from Stop are not touched here.
            builder.From("Stop")
                .RemoveTransitionTo<StopToExtraWin<TResponse>>("ExtraWin");
        }
    }
}
