/*
 * Slot 179's state machine behaviour, built on the common one, adds the transitions from Idle into
 * the bonus and scatter states.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.Slot.Slot179.StateMachine;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using XLog;

namespace TelmeRia.Slot.Slot.Slot163.StateMachine
{
	public class Slot179StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
		where TResponse : SpinResponse
	{
		public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot179;

		public Slot179StateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder)
		{ }

		protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
		{
			// Declares the common behaviour as required by this one.
			yield return StateMachineBehavior.Common;
		}

		/// <summary>
		/// Adds no states; the transitions below refer to their target states by name.
		/// </summary>
		protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
		{

		}

		protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
		{
			// Each transition is built with the shared response holder.
			builder.From("Idle")
				.MakeTransitionTo<IdleToBonus<TResponse>>("Bonus", t => new IdleToBonus<TResponse>(t, ResponseHolder))
				.MakeTransitionTo<IdleToFreeSpin<TResponse>>("Scatter", t => new IdleToFreeSpin<TResponse>(t, ResponseHolder));

		}
	}
}
