/*
 * Plain data holder with no logic: a wheel, spin counters, accumulated win, repeated prize, bet
 * multiplier and a max-bet flag.
 */
namespace TelmeRia.Slot.Slot.Slot383.ExternalBonus.Model
{
	public class Bonus383StartWheelModel
	{
		public Bonus383WheelModel WheelModel { get; set; }
		public int TotalSpinCount { get; set; }
		public long CurrentSpinCount { get; set; }
		public long AccumulatedWinAmount { get; set; }
		public long RepeatedPrize { get; set; }
		public long BetMultiplier { get; set; }
		public bool IsMaxBet { get; set; }
	}
}
