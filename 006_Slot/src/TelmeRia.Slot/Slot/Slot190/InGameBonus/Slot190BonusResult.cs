using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot190.InGameBonus
{
    /// <summary>
    /// What one in-game bonus of Slot190 won: the item's win, the bonus' total win so far and the kind of win
    /// celebration it earns.
    /// </summary>
    public class Slot190BonusResult
    {
        public long WinAmount { get; }
        public long TotalWin { get; }
        public ExtraWinType WinType { get; }

        public Slot190BonusResult(long winAmount, double totalWin, ExtraWinType winType)
        {
            WinAmount = winAmount;
            TotalWin = (long)totalWin;
            WinType = winType;
        }
    }
}
