/*
 * Event message carrying the win amount the footer shows when free spins start.
 */
namespace TelmeRia.Slot.Slot.Slot383.Footer
{
	public class Slot383FreeSpinsEvent
	{
		public class Started
		{
			public long WinAmount { get; set; }

			public Started(long winAmount)
			{
				WinAmount = winAmount;
			}
		}
	}
}
