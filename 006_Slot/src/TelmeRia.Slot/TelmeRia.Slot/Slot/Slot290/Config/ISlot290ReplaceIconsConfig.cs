/*
 * Holds two integer-to-integer maps, one for scatter icons and one for re-spin trigger icons.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot290.Config
{
    public interface ISlot290ReplaceIconsConfig
    {
        Dictionary<int, int> ScatterIconsMapping { get; }
        Dictionary<int, int> ReSpinTriggerIconsMapping { get; }
    }
}
