/*
 * Holds two jackpot timing values: a win delay and a delay before the popup.
 */
namespace TelmeRia.Slot.Slot.Slot269.Config
{
    public class Slot269JackpotConfig
    {
        public int JackpotWinDelay { get; set; }

        public int BeforeJackpotPopupDelay { get; set; }
    }
}
