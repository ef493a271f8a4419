/*
 * Gives a jackpot count and two id lists. Nothing here ties the count to the length of either
 * list.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot264
{
    public interface IJackpotIconsConfig
    {
        int JackpotCount { get; }

        IList<int> IconJackpotIds { get; }
        IList<int> ProgressiveJackpotIds { get; }
    }
}
