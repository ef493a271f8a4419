/*
 * Free-spins state machine behavior that needs the SlotBase and FreeSpinsCounter behaviors and
 * adds the super free spins states on top of them. Each state it sets up sends a response event to
 * the state machine when entered. Play goes from Idle to BeginFreeSpins when free spins start, and
 * from Stop to IsEndSuperFreeSpins when the whole feature or just its current round ends. From
 * there it can go to Idle, to IsBeginSuperFreeSpins for the next round, or to ExtraWin.
 * IsBeginSuperFreeSpins always moves on to BeginFreeSpins.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot379.StateMachine
{
	public class Slot379SlotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
	{
		private readonly IConditionProvider _conditionProvider;

		public override StateMachineBehavior BehaviorType => StateMachineBehavior.FreeSpins;

		public Slot379SlotStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider)
			: base(responseHolder)
		{
			_conditionProvider = conditionProvider;
		}

		protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
		{
			yield return StateMachineBehavior.SlotBase;
			yield return StateMachineBehavior.FreeSpinsCounter;
		}

		protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
		{
			// Scatter is taken with OnState, while the three super free spins states are added
			// with AddResponseState. Their names are string literals that must match
			// Slot379StateMachineStates and the transition names below.
			builder.OnState("Scatter").SubscribeOnEntered((System.Action)delegate
			{
				SendResponseEvent(stm);
			});
			builder.AddResponseState("IsBeginSuperFreeSpins").SubscribeOnEntered((System.Action)delegate
			{
				SendResponseEvent(stm);
			});
			builder.AddResponseState("IsEndSuperFreeSpins").SubscribeOnEntered((System.Action)delegate
			{
				SendResponseEvent(stm);
			});
			builder.AddResponseState("IsEndSuperFreeSpinsCurrentRound").SubscribeOnEntered((System.Action)delegate
			{
				SendResponseEvent(stm);
			});
		}

		protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
		{
			// Conditions are looked up by name once, when transitions are set up.
			// "IsEndSuperFreeSpinsCurrentRound" is both a condition name here and a state name
			// above.
			ICondition isExtraWin = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
			ICondition isScatter = _conditionProvider.GetCondition<ICondition>("IsScatter");
			ICondition<TResponse, TResponse> startFreeSpinsCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsFreeSpinsStart");
			ICondition isEndSuperFreeSpins = _conditionProvider.GetCondition<ICondition>("IsEndSuperFreeSpins");
			ICondition isEndSuperFreeSpinsCurrentRound = _conditionProvider.GetCondition<ICondition>("IsEndSuperFreeSpinsCurrentRound");
			builder.From("Scatter").MakeTransitionTo("ExtraWin", t => new StopToExtraWin<TResponse>(t, ResponseHolder, isExtraWin, startFreeSpinsCondition));
			// After an extra win, the end of the current super round leads to the next round's
			// start, and a scatter result leads back to Scatter. The Scatter branch uses the
			// action of the StopToScatter transition from Stop to Scatter.
			builder.From("ExtraWin").MakeTransitionTo("IsBeginSuperFreeSpins", t => new ConditionalTransition(t, isEndSuperFreeSpinsCurrentRound)).BuildTransitionTo("Scatter", t => new ConditionalTransition(t, isScatter))
				.TakeActionFromTransition<StopToScatter<TResponse>>("Stop", "Scatter");
			builder.From("Idle").MakeTransitionTo("BeginFreeSpins", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, startFreeSpinsCondition));
			// Or joins the two end conditions, so finishing either the whole feature or only the
			// current round enters IsEndSuperFreeSpins, using the action of the StopToEndFreeSpin
			// transition from Stop to EndOfFreeSpins.
			builder.From("Stop").BuildTransitionTo("IsEndSuperFreeSpins", t => new ConditionalTransition(t, isEndSuperFreeSpins.Or(isEndSuperFreeSpinsCurrentRound))).TakeActionFromTransition<StopToEndFreeSpin<TResponse>>("Stop", "EndOfFreeSpins");
			builder.From("IsEndSuperFreeSpins").MakeTransitionTo("Idle", t => new EndFreeSpinToIdle<TResponse>(t, ResponseHolder)).MakeTransitionTo("IsBeginSuperFreeSpins", t => new ConditionalTransition(t, isEndSuperFreeSpinsCurrentRound))
				.MakeTransitionTo("ExtraWin", t => new ConditionalTransition(t, isExtraWin));
			// AcceptedTransition carries no condition, unlike the other exits set up here.
			builder.From("IsBeginSuperFreeSpins").MakeTransitionTo("BeginFreeSpins", t => new AcceptedTransition(t));
		}
	}
}
