namespace TelmeRia.Slot.Slot.Slot249.Bonus
{
    /// <summary>
    /// The result of one in-game bonus of slot 249: the coins won, the free spins won (mode and count), and whether
    /// another bonus follows.
    /// </summary>
    public class Slot249BonusItemResult
    {
        public long WinAmount { get; }
        public int FreeSpinModeId { get; }
        public int FreeSpinsCount { get; }
        public bool IsNextBonusAvailable { get; }

        public Slot249BonusItemResult(
            long winAmount,
            int freeSpinModeId,
            int freeSpinsCount,
            bool isNextBonusAvailable
        )
        {
            WinAmount = winAmount;
            FreeSpinModeId = freeSpinModeId;
            FreeSpinsCount = freeSpinsCount;
            IsNextBonusAvailable = isNextBonusAvailable;
        }

        public static Slot249BonusItemResult CreateEmpty()
        {
            return new Slot249BonusItemResult(0, 0, 0, false);
        }
    }
}
