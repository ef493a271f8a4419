/*
 * Carries a jackpot win amount and the index of the jackpot that was won.
 */
namespace TelmeRia.Slot.Slot.Slot322.Events
{
	public class Slot322JackpotWonEvent
	{
		public double WinAmount;
		public int JackpotIndex;

		public Slot322JackpotWonEvent(double winAmount, int jackpotIndex)
		{
			WinAmount = winAmount;
			JackpotIndex = jackpotIndex;
		}
	}
}
