/*
 * Holds a jackpot id and the amount won for it, both set in the constructor.
 */
namespace TelmeRia.Slot.Slot.Slot307.Jackpot
{
	public class Slot307JackpotDto
	{
		public int JackpotId { get; }

		public double WinAmount { get; }

		public Slot307JackpotDto(double winAmount, int jackpotId)
		{
			WinAmount = winAmount;
			JackpotId = jackpotId;
		}
	}
}
