/*
 * Remembers the last played bet, with -1 as the unset value that Reset restores; IsLastPlayedBet
 * is a plain equality check.
 */
namespace TelmeRia.Shared.Slot
{
    public class LastPlayedBetStorage : ILastPlayedBetStorage
    {
        private const long DefaultBet = -1L;

        public long LastPlayedBet { get; set; } = DefaultBet;

        public bool IsLastPlayedBet(long bet)
        {
            return LastPlayedBet == bet;
        }

        public void Reset()
        {
            LastPlayedBet = DefaultBet;
        }
    }
}
