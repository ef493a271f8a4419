using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot336.Configs;

/// <summary>
/// The slot part of Slot336's custom config: its reels and lines, its icon groups, the icons that land with an
/// animation (by landing type) and the fake reels of the re-spins.
/// </summary>
public class Slot336SlotConfig : ISlot336SlotConfig
{
    public int LineCount { get; set; }
    public int ReelCount { get; set; }
    public int LinesCount { get; set; }
    public List<int> HighIconIds { get; set; } = new List<int>();
    public List<int> LowIconIds { get; set; } = new List<int>();
    public int EmptyIconId { get; set; }
    public List<int> PriorityIconIds { get; set; } = new List<int>();
    public int[] LandingEngineIndexes { get; set; } = new int[0];
    public IList<int> WildIcons { get; set; } = new List<int>();
    public Dictionary<string, List<List<int>>> ReSpinsFakeReels { get; set; } = new Dictionary<string, List<List<int>>>();
    public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; } = new Dictionary<LandingIconType, IList<int>>();
}
