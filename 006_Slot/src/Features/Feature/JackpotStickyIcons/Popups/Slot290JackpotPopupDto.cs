/*
 * Carries the jackpot id and win amount that the jackpot popup controller shows.
 */
namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons.Popups;

public class Slot290JackpotPopupDto
{
    public int JackpotId { get; set; }
    public long WinAmount { get; set; }
}
