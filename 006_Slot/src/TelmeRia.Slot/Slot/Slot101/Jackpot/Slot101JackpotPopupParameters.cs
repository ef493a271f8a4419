/*
 * Carries the prize pool and doubloon count of a Slot101 jackpot; both are read-only once
 * constructed.
 */
namespace TelmeRia.Slot.Slot.Slot101.Jackpot
{
    public class Slot101JackpotPopupParameters
    {
        public long PrizePool { get; }
        public int DoubloonCount { get; }

        public Slot101JackpotPopupParameters(long prizePool, int doubloonCount)
        {
            PrizePool = prizePool;
            DoubloonCount = doubloonCount;
        }
    }
}
