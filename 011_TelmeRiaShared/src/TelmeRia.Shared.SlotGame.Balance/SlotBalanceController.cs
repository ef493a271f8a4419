/*
 * Applies slot winnings to the game session, then notifies listeners.
 */
using System;
using Slots.Common;

namespace TelmeRia.Shared.SlotGame.Balance
{
	public class SlotBalanceController : ISlotBalance
	{
		public event Action<long> Updated;

		private readonly IGameSession _gameSession;
        
		public SlotBalanceController(IGameSession gameSession)
		{
			_gameSession = gameSession;
		}

		public void UpdateBalance(long value)
		{
			// The value is added to the session's coins, so it is a delta. Updated receives that
			// same delta, not the resulting total.
			_gameSession.AddToCoinsFromSlot(value);

			Updated?.Invoke(value);
		}
	}
}
