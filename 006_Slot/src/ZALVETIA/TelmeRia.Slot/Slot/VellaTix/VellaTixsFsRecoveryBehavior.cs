/*
 * Runs as the FreeSpins behavior and requires the ResponseHolder behavior. On entering the
 * FreeSpinRecovery state it sends the response event through the base class, and it adds no
 * transitions.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.VellaTix
{
	public class VellaTixsFsRecoveryBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
	{
		public VellaTixsFsRecoveryBehavior(ResponseHolder<TResponse> responseHolder)
			: base(responseHolder) { }

		public override StateMachineBehavior BehaviorType
		{
			get { return StateMachineBehavior.FreeSpins; }
		}

		protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
		{
			yield return StateMachineBehavior.ResponseHolder;
		}

		protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
		{
			builder.OnState("FreeSpinRecovery")
				.SubscribeOnEntered(() => SendResponseEvent(stm));
		}

		protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder) { }
	}
}
