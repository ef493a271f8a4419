/*
 * Carries the total win amount reported when the bonus finishes.
 */
namespace TelmeRia.Slot.Slot.Slot322.Events
{
	public class Slot322BonusFinishedEvent
	{
		public long TotalWinAmount { get; }

		public Slot322BonusFinishedEvent(long totalWinAmount)
		{
			TotalWinAmount = totalWinAmount;
		}
	}
}
