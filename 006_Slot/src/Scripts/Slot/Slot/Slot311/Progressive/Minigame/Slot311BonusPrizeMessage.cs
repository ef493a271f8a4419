/*
 * Message shape for one bonus prize: an id, a prize type and a value, plus a pick count and
 * multiplier for the progressive bonus.
 */
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Minigame
{
    public class Slot311BonusPrizeMessage : IBonusPrizeMessage
    {
        public int id { get; set; }
        public BonusPrizeType type { get; set; }
        public int value { get; set; }
        
        //progressive bonus
        public int picksNumber { get; set; }
        public int multiplier { get; set; }
    }
}
