/*
 * Slot366 progression config: chest holder format, integer-keyed mappings to chest lists and fly
 * state names, and a settable fly duration.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot366.Configs
{
    public interface ISlot366ProgressionConfig
    {
        string ChestHolderFormat { get; }
        Dictionary<int, List<int>> IconsToChestMapping { get; }
        Dictionary<int, string> IconsToFlyStateMapping { get; }
        int FlyDuration { get; set; }
    }
}
