/*
 * Multiplier icon settings for one engine index: id lists for active, inactive, free-spins and all
 * multiplier icons, a substitute icon and its removal delay, and an animation delay divider.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot262.Config
{
    public interface ISlot262MultipliersConfig
    {
        int EngineIndex { get; }
        IList<int> RegularActiveMultiplierIcons { get; }
        IList<int> RegularInactiveMultiplierIcons { get; }
        IList<int> FreeSpinsMultiplierIcons { get; }
        int MultiplierSubstituteIcon { get; }
        IList<int> AllMultiplierIcons { get; }
        /// <summary>
        /// Stored as a list of pairs rather than a dictionary, so the order is kept and one
        /// multiplier may appear more than once.
        /// </summary>
        IList<System.Tuple<int, string>> StateByMultiplier { get; }
        int SubstituteRemoveDelay { get; }
        float MultiplierAnimationDelayDivider { get; }
    }
}
