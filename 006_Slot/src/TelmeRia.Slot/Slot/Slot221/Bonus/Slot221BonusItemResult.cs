/*
 * Immutable outcome of one bonus level: the coins won, whether a follow-up level is offered and
 * its id, and the free-spin count reported at the end.
 */
namespace TelmeRia.Slot.Slot.Slot221
{
    public class Slot221BonusItemResult
    {
        public long WinAmount { get; }
        public bool IsNextBonusAvailable { get; }
        public int NextBonusId { get; }
        public int FreeSpinsCount { get; }

        public Slot221BonusItemResult(
            long winAmount,
            bool isNextBonusAvailable,
            int nextBonusId,
            int freeSpinsCount
        )
        {
            WinAmount = winAmount;
            IsNextBonusAvailable = isNextBonusAvailable;
            NextBonusId = nextBonusId;
            FreeSpinsCount = freeSpinsCount;
        }

        /// <summary>
        /// Returned when a level is cut short by cancellation. Every field is zero or false, so no
        /// follow-up level is queued and nothing is added to the winnings.
        /// </summary>
        public static Slot221BonusItemResult CreateEmpty()
        {
            return new Slot221BonusItemResult(0, false, 0, 0);
        }
    }
}
