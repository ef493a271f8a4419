/*
 * Adds the re-spin behaviour to the game state machine and declares ScatterWin as a behaviour it
 * requires. On entering the Scatter and EndOfFreeSpins states it sends a response event through
 * the base class. It also adds a transition from ExtraWin to BeginFreeSpins, built as a
 * StopToBeginFreeSpin bound to the shared response holder.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot339
{
    public class Slot339StateMachineBehavior : StateMachineBehaviorBase<SpinResponse>
    {
        private readonly IConditionProvider _conditionProvider;

        public Slot339StateMachineBehavior(ResponseHolder<SpinResponse> responseHolder, IConditionProvider conditionProvider)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.ReSpins;

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.ScatterWin;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // Both subscriptions capture stm, so each event is sent through the exclusive state
            // passed to this configuration call.
            builder.OnState("Scatter").SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.OnState("EndOfFreeSpins").SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            builder.From("ExtraWin")
                .MakeTransitionTo<StopToBeginFreeSpin<SpinResponse>>("BeginFreeSpins", t => new StopToBeginFreeSpin<SpinResponse>((AbstractState)t, ResponseHolder));
        }
    }
}
