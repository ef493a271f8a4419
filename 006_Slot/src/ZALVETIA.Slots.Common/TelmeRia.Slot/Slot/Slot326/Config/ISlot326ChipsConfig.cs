/*
 * Two settable lists of icon ids, with jackpot chips kept apart from regular chips.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot326.Config
{
    /// <summary>
    /// Slot326 Config.
    /// </summary>
    public interface ISlot326ChipsConfig
    {
        List<int> JackpotChipIconIds { get; set; }

        List<int> ChipIconIds { get; set; }
    }
}
