/*
 * Slot 336 layout and icon configuration that extends the landing-icons config with line and reel
 * counts, high, low, priority and wild icon groups, an empty icon id, landing engine indexes, and
 * fake re-spin reels keyed by string.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot336.Configs;

public interface ISlot336SlotConfig : ILandingIconsConfig
{
    int LineCount { get; set; }
    int ReelCount { get; set; }
    int LinesCount { get; set; }
    List<int> HighIconIds { get; set; }
    List<int> LowIconIds { get; set; }
    int EmptyIconId { get; set; }
    List<int> PriorityIconIds { get; set; }
    int[] LandingEngineIndexes { get; set; }
    IList<int> WildIcons { get; set; }
    Dictionary<string, List<List<int>>> ReSpinsFakeReels { get; set; }
}
