using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins
{
    /// <summary>
    /// The free spins of slot 277: their engine, the boxes (icons whose landing is shown), the icons the reels are
    /// filled with between spins, the top panel's nodes and its starting counters, the free spins types and the fake
    /// reels of each wild pack.
    /// </summary>
    public class Slot277FreeSpinsConfig
    {
        public int EngineIndex { get; set; } = 1;

        public int[] BoxesIndexes { get; set; } = new int[0];

        public Range FreeSpinsDefaultIconsRange { get; set; } = new Range();

        public int DefaultFreeSpinModeId { get; set; }
        public int DefaultFreeSpinCounterValue { get; set; }
        public int DefaultWildsCounterValue { get; set; }

        public string TopPanelNodeId { get; set; }
        public string TotalWinFieldId { get; set; }
        public string CurrentSpinsCounterId { get; set; }
        public string CurrentMultiplierId { get; set; }
        public string TotalBetNodeId { get; set; }
        public string WildsCounterNodeId { get; set; }

        public IList<Slot277FreeSpinsType> FreeSpinsTypes { get; set; } = new List<Slot277FreeSpinsType>();

        public IList<Slot277WildPackFakeReels> WildPackFakeReels { get; set; } = new List<Slot277WildPackFakeReels>();
    }

    /// <summary>
    /// One free spins type (mode) of slot 277: its multiplier to start with, its fake reels (by reel), and the states
    /// of the top panel, the scatter popup and the end popup that show it.
    /// </summary>
    public class Slot277FreeSpinsType
    {
        public int FreeSpinsType { get; set; }
        public double DefaultFreeSpinsMultiplier { get; set; } = 1;
        public List<List<int>> FakeReels { get; set; } = new List<List<int>>();
        public string TopPanelState { get; set; }
        public string ScatterPopupState { get; set; }
        public string EndFreeSpinsPopupState { get; set; }
    }

    /// <summary>The fake reels (by reel) of slot 277's free spins when the total bet's wild pack gives that many wilds.</summary>
    public class Slot277WildPackFakeReels
    {
        public int WildsCount { get; set; }
        public List<List<int>> FakeReels { get; set; } = new List<List<int>>();
    }
}
