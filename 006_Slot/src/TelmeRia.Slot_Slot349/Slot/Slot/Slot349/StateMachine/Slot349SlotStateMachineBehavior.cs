/*
 * Spin-stop state-machine behavior for this game that declares the pay table behavior as its one
 * dependency. It adds no states or transitions of its own.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Conditions;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot349.StateMachine
{
    public class Slot349SlotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.OnSpinStop;

        public Slot349SlotStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            // PayTable is the only behavior yielded as required.
            yield return StateMachineBehavior.PayTable;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm) { }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder) { }
    }
}
