/*
 * Reel and line counts, a mutable list of scatter icon ids and the wild icon id.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot276
{
    public interface ISlot276RegularConfig
    {
        int ReelCount { get; }
        int LineCount { get; }

        List<int> ScatterIcons { get; }
        int WildIcon { get; }
    }
}
