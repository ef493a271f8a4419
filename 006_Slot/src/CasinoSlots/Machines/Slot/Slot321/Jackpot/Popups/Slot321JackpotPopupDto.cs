/*
 * Carries the jackpot index and total win into the jackpot popup controller.
 */
namespace TelmeRia.Slot.Slot.Slot321.Jackpot.Popups
{
    public class Slot321JackpotPopupDto
    {
        public int JackpotId { get; set; }
        
        public long WinAmount { get; set; }
    }
}
