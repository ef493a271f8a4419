/*
 * Holds the icon id lists for regular and respin random reels.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot262.Config
{
    public interface ISlot262RandomReelsConfig
    {
        IList<int> RegularIconsIds { get; }
        IList<int> RespinIconsIds { get; }
    }
}
