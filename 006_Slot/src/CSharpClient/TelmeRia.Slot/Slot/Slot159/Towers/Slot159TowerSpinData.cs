/*
 * Spin data for one tower that adds overflow and jackpot information to the base tower data. A
 * checkpoint whose winType matches the overflow key marks the tower as overflowed, and that
 * checkpoint's value times the bet becomes the overflow prize.
 */
using System.Linq;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot159.Towers
{
	public class Slot159TowerSpinData : Slot159BaseTowerData
	{
		private const string OverflowTowerKey = "COLLECT_COINS_PRIZE_POOL_WITHOUT_CLEAN";
		private const int MaxLevelIndexCorrection = 2;
		
		public int MaxLevelIndex { get; }
        
		public bool IsOverflow { get; }		
		public double OverflowPrize { get; }
		
		public bool IsJackpotActive { get; }		

		public Slot159TowerSpinData(ProgressiveState state, long bet, bool isJackpotActive) : base(state)
		{
			var overflowCheckpoint = GetOverflowCheckpoint(state);
			if (overflowCheckpoint != null)
			{
				IsOverflow = true;
				// For example, a checkpoint value of 2.5 with a bet of 400 gives an OverflowPrize
				// of 1000.
				OverflowPrize = overflowCheckpoint.ValueAsDouble() * bet;
			}

			IsJackpotActive = isJackpotActive;
			
			// For example, a progressiveSize of 10 gives a MaxLevelIndex of 8.
			MaxLevelIndex = state.progressiveSize - MaxLevelIndexCorrection;
		}

		private static ProgressiveCheckpoint GetOverflowCheckpoint(ProgressiveState state)
		{
			// A null checkpoints list or no match gives null, which leaves IsOverflow false and
			// OverflowPrize at 0.
			return state.checkpoints?.FirstOrDefault(item => item.winType == OverflowTowerKey);
		}
	}
}
