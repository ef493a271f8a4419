/*
 * Adds this machine's state hooks and transitions to the shared game state machine, on top of the
 * game-init, win-line, extra-win and scatter behaviours it requires. Every condition is fetched by
 * name from the condition provider, so those names must be registered before the constructor and
 * ConfigureTransitions run. The state hooks send the response event on entry to the free-spin
 * states. The transitions add re-spin recovery from init, free-spin entry after an extra win, and
 * the exits from the end of free spins.
 */
namespace TelmeRia.Slot.Slot.Slot354.StateMachine
{
	using System.Collections.Generic;

	using TelmeRia.Core.BaseGame.GameStateMachine;
	using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
	using TelmeRia.Core.BaseGame.GenericStateMachine;
	using TelmeRia.Core.Conditions;
	using TelmeRia.Core.ReelNetAPI;
	using TelmeRia.Slot.RespinsSlot.Transitions;

	using Monosyne.Fsm;


	public class Slot354SlotStateMachineBehavior<TResponse>
		: StateMachineBehaviorBase<TResponse>
		where TResponse : SpinResponse
	{
		private readonly IConditionProvider _conditionProvider;

		private readonly ICondition _startCondition;

		public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot354;

		public Slot354SlotStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) : base(responseHolder)
		{
			_conditionProvider = conditionProvider;
			// Fetched once. The condition is true while no previous response exists, which lets
			// the AfterStart handlers skip the first response after launch.
			_startCondition = conditionProvider.GetCondition<ICondition>("OnStartCondition");
		}

		protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
		{
			yield return StateMachineBehavior.GameInit;
			yield return StateMachineBehavior.WinLines;
			yield return StateMachineBehavior.ExtraWins;
			yield return StateMachineBehavior.Scatter;
		}

		/// <summary>
		/// Scatter and BeginFreeSpins send the response event only after startup, while
		/// EndOfFreeSpins and FreeSpinRecovery send it on every entry.
		/// </summary>
		protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
		{
			builder.OnState("Scatter").SubscribeOnEntered(() => SendResponseEventAfterStart(stm));
			builder.OnState("BeginFreeSpins").SubscribeOnEntered(() => SendResponseEventAfterStart(stm));
			builder.OnState("EndOfFreeSpins").SubscribeOnEntered(() => SendResponseEvent(stm));
			builder.OnState("FreeSpinRecovery").SubscribeOnEntered(() => SendResponseEvent(stm));
		}

		protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
		{
			var reSpinsRecoveryCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsReSpinsRecovery");

			// During init, a response that restores re-spins routes to RespinsRecovery; the holder
			// supplies the current and previous responses to the condition.
			builder.From("InitGame")
				.MakeTransitionTo<ConditionalResponseTransition<TResponse>>("RespinsRecovery", t =>
					new ConditionalResponseTransition<TResponse>(t, ResponseHolder, reSpinsRecoveryCondition));

			var freeSpinsCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsFreeSpinsResponseCondition");
			// IsFreeSpinsEnd is registered as a provider-wrapped plain condition, so it is adapted
			// back to a response condition before being combined with the others.
			var endFreeSpinsCondition = _conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd").WrapForResponse<TResponse>();
			var reSpinsInited = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsReSpins");
			var rsEndCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsRsEnd");
			var extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");

			// After an extra win, free spins begin only if the response is in free spins and they
			// are not ending on this response.
			builder.From("ExtraWin")
				.MakeTransitionTo<ConditionalResponseTransition<TResponse>>("BeginFreeSpins", t =>
				   new ConditionalResponseTransition<TResponse>(t, ResponseHolder, freeSpinsCondition.And(endFreeSpinsCondition.GetInverted())));

			// Two exits are added from the end of free spins: one to BeginRespins through the
			// dedicated transition type, and one to ExtraWin guarded by the extra-win condition.
			builder.From("EndOfFreeSpins")
				.MakeTransitionTo<StopToBeginRespins<TResponse>>("BeginRespins", t =>
					new StopToBeginRespins<TResponse>(t, ResponseHolder))
				.MakeTransitionTo<ConditionalTransition>("ExtraWin", t => new ConditionalTransition(t, extraWinCondition));
		}

		/// <summary>
		/// Sends the response event unless this is still the first response after launch.
		/// </summary>
		private void SendResponseEventAfterStart(ExclusiveState stm)
		{
			if (!_startCondition.IsSatisfied())
			{
				SendResponseEvent(stm);
			}
		}
	}
}
