/*
 * Two response-driven transitions out of the idle state. One goes to the bonus state for a bonus
 * response whose room is above zero. The other goes to free spins for a scatter response with at
 * least one free spin that is not a bonus.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot179.Progressive;
using Monosyne.Fsm;
using TelmeRia.Core.BaseGame.GameStateMachine;

namespace TelmeRia.Slot.Slot.Slot179.StateMachine
{
	internal class IdleToBonus<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public IdleToBonus(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
		{
		}

		protected override bool ResponseEventTest(ResponseEvent<TResponse> response)
		{
			return response.Response.IsBonus && response.Response.BonusRoom > 0;
		}
	}

	internal class IdleToFreeSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public IdleToFreeSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
		{
		}

		protected override bool ResponseEventTest(ResponseEvent<TResponse> response)
		{
			// A response with IsBonus set never passes this test, so it cannot match both
			// transitions. A bonus with room 0 matches neither.
			return response.Response.IsScatter && response.Response.FreeSpins.Count > 0 && !response.Response.IsBonus;
		}
	}
}
