/*
 * Extracts jackpot icon positions as IconIndex values from three-level nested view reels.
 */
using TelmeRia.Core.BaseGame;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot305.Jackpot
{
    internal interface ISlot305JackpotIconsExtractor
    {
        IList<IconIndex> ExtractJackpotIcons(
            List<List<List<int>>> viewReels);
    }
}
