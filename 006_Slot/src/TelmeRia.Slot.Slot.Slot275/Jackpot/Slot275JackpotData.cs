namespace TelmeRia.Slot.Slot.Slot275.Jackpot
{
    /// <summary>
    /// A jackpot won: which jackpot, and the coins it paid.
    /// </summary>
    public class Slot275JackpotData
    {
        public Slot275JackpotData(int jackpotId, long winAmount)
        {
            JackpotId = jackpotId;
            WinAmount = winAmount;
        }

        public int JackpotId { get; }

        public long WinAmount { get; }
    }
}
