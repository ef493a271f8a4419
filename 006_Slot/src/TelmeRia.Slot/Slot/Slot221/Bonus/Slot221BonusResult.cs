/*
 * Final result of the whole bonus chain: the summed win amount and the last reported free-spin
 * count.
 */
namespace TelmeRia.Slot.Slot.Slot221
{
    public class Slot221BonusResult
    {
        public long WinAmount { get; }
        public int FreeSpinsCount { get; }

        public Slot221BonusResult(
            long winAmount,
            int freeSpinsCount
        )
        {
            WinAmount = winAmount;
            FreeSpinsCount = freeSpinsCount;
        }
    }
}
