/*
 * Extends the slot's state machine with a DeleteWilds step and a Scatter route, and declares that
 * it builds on the base game and win-amount behaviors. From Idle, the machine enters DeleteWilds
 * only when the "ProgressCompleted" condition holds. Entering DeleteWilds sends a SpinEvent at
 * once, and the state then leads on to MakeRequest. ExtraWin goes on to Scatter when the
 * "IsScatter" condition holds, and entering Scatter sends the response event. The stock
 * Stop-to-ExtraWin and EndOfFreeSpins-to-ExtraWin transitions are removed.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot376.StateMachine
{
    public class Slot376GameStateMachineStates
    {
        /// <summary>
        /// Used both as the new state's Id and as a transition source and target, so the state and
        /// its transitions stay matched by the same string.
        /// </summary>
        public const string DeleteWilds = "DeleteWilds";
    }
    public class Slot376SlotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;
        public override StateMachineBehavior BehaviorType
        {
            get { return StateMachineBehavior.DeleteWilds; }
        }

        public Slot376SlotStateMachineBehavior(
            ResponseHolder<TResponse> responseHolder,
            IConditionProvider conditionProvider) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        /// <summary>
        /// States named only by string below, such as Idle, Stop, ExtraWin, Scatter and
        /// MakeRequest, are not created in this class, so the behaviors listed here are the ones it
        /// builds on.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.BaseGame;
            yield return StateMachineBehavior.WinsAmountLogic;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            var deleteWilds = new ExclusiveState(StateType.Normal)
            {
                Id = Slot376GameStateMachineStates.DeleteWilds
            };

            // Entering DeleteWilds sends a SpinEvent to the outer machine straight away, so the
            // state acts as a pass-through step before the spin request.
            builder.AddState(deleteWilds).SubscribeOnEntered(() =>
            {
                stm.SendEvent(new SpinEvent());
            });

            // Entering the Scatter state sends the response event to the outer machine.
            builder.OnState("Scatter").SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            var isScatter = _conditionProvider.GetCondition<ICondition>("IsScatter");
            var isProgressCompletedCondition = _conditionProvider.GetCondition<ICondition>("ProgressCompleted");
            // ExtraWin may move to Scatter only while isScatter holds, and this new transition
            // takes its action from the transition between Stop and Scatter.
            builder.From("ExtraWin").BuildTransitionTo<ConditionalTransition>("Scatter", t => new ConditionalTransition(t, isScatter)).TakeActionFromTransition<StopToScatter<TResponse>>("Stop", "Scatter");

            // Idle reaches DeleteWilds only while the progress-completed condition holds.
            builder.From("Idle").MakeTransitionTo<ConditionalTransition>(Slot376GameStateMachineStates.DeleteWilds, t => new ConditionalTransition(t, isProgressCompletedCondition));
            builder.From(Slot376GameStateMachineStates.DeleteWilds).BuildTransitionTo<IdleToMakeRequest>("MakeRequest", t => new IdleToMakeRequest(t)).TakeActionFromTransition<IdleToMakeRequest>("Idle", "MakeRequest");

            // With these two removed, neither Stop nor EndOfFreeSpins reaches ExtraWin through
            // these stock transition types.
            builder.From("Stop").RemoveTransitionTo<StopToExtraWin<TResponse>>("ExtraWin");
            builder.From("EndOfFreeSpins").RemoveTransitionTo<EndOfFreeSpinExtraWinTransition<TResponse>>("ExtraWin");
        }
    }
}
