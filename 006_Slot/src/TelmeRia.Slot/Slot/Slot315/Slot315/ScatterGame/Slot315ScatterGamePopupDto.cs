/*
 * Values the scatter choice popup shows: free spin and super spin counts and the coin prize range.
 */
namespace TelmeRia.Slot.Slot.Slot315.ScatterGame
{
    public class Slot315ScatterGamePopupDto
    {
        public int FreeSpinsCount { get; set; }

        public int SuperSpinsCount { get; set; }

        public long CoinsPrizeMin { get; set; }

        public long CoinsPrizeMax { get; set; }
    }
}
