/*
 * Nests the JackpotWin message, which carries only a jackpot id.
 */
namespace TelmeRia.Slot.Slot.Slot277.Events
{
    public class Slot277BonusEvents
    {
        public class JackpotWin
        {
            public int JackpotId { get; set; }
        }
    }
}
