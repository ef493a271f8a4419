/*
 * Two icon id lists, one for jackpot chips and one for chips, that stay null until set.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot326.Config
{
    public class Slot326ChipsConfig : ISlot326ChipsConfig
    {
        public List<int> JackpotChipIconIds { get; set; }
        public List<int> ChipIconIds { get; set; }
    }
}
