/*
 * Holds one social jackpot result: award flag, jackpot id, win and game field.
 */
namespace TelmeRia.Slot.Slot.Slot400.Models.SocialJackpot
{
    public class Slot400SocialJackpotInfo
    {
        public bool Awarded { get; set; }
        public string JackpotId { get; set; }
        public long JackpotWin { get; set; }
        public int GameFieldId { get; set; }
    }
}
