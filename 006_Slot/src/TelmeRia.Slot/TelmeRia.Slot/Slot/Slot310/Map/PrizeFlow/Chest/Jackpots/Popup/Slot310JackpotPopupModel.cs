/*
 * Holds a jackpot id, which the popup controller maps to a name, and the total win.
 */
namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Jackpots.Popup
{
    public class Slot310JackpotPopupModel
    {
        public int JackpotId { get; set; }

        public long TotalWin { get; set; }
    }
}
