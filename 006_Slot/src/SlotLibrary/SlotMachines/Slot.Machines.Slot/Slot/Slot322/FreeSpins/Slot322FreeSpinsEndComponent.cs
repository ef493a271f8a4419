/*
 * Credits the free-spins amount from the current response to the game session's coins each time
 * the end-of-free-spins state is entered. Subscribe attaches the handler after the base
 * subscription, and Unsubscribe detaches it before the base unsubscription, so the handler is
 * registered only while the component is subscribed.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot322.FreeSpins
{
	public class Slot322FreeSpinsEndComponent : SlotComponent
	{
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
		private readonly IGameSession _gameSession;

		public Slot322FreeSpinsEndComponent(
			IResponseProvider<SpinResponse> responseProvider,
			IGameStateMachine<SpinResponse> gameStateMachine,
			IGameSession gameSession)
		{
			_responseProvider = responseProvider;
			_gameStateMachine = gameStateMachine;
			_gameSession = gameSession;
		}

		public override void Subscribe()
		{
			base.Subscribe();
			_gameStateMachine.GetEndOfFreeSpins().Entered += OnEndFreeSpinPopup;
		}

		public override void Unsubscribe()
		{
			_gameStateMachine.GetEndOfFreeSpins().Entered -= OnEndFreeSpinPopup;
			base.Unsubscribe();
		}

		/// <summary>
		/// The amount is cast from double to long, so any fractional part is dropped before it is
		/// added to the coins.
		/// </summary>
		private void OnEndFreeSpinPopup()
		{
			double winAmount = _responseProvider.Current.FreeSpinsAmount;
			_gameSession.AddToCoinsFromSlot((long)winAmount);
		}
	}
}
