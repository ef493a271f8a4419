using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins
{
    /// <summary>
    /// The free spins of slot 277: their engine, the box icons, the free spins types (one per free spins mode), the
    /// fake reels of each wilds pack, the icons of the random reels, and the top panel with its counters.
    /// </summary>
    public class Slot277FreeSpinsConfig
    {
        public int EngineIndex { get; set; } = 1;

        public int[] BoxesIndexes { get; set; } = new int[0];

        public int DefaultFreeSpinModeId { get; set; }

        public IList<Slot277FreeSpinsType> FreeSpinsTypes { get; set; } = new List<Slot277FreeSpinsType>();

        public IList<Slot277WildPackFakeReels> WildPackFakeReels { get; set; } = new List<Slot277WildPackFakeReels>();

        /// <summary>The icon ids that the random reels of the free spins are drawn from.</summary>
        public Range FreeSpinsDefaultIconsRange { get; set; }

        public int DefaultFreeSpinCounterValue { get; set; }

        public int DefaultWildsCounterValue { get; set; }

        public string TopPanelNodeId { get; set; }

        public string TotalWinFieldId { get; set; }

        public string CurrentSpinsCounterId { get; set; }

        public string CurrentMultiplierId { get; set; }

        public string TotalBetNodeId { get; set; }

        public string WildsCounterNodeId { get; set; }
    }

    /// <summary>
    /// A free spins type of slot 277 (a free spins mode): its multiplier, its fake reels, and the states of the top
    /// panel, the scatter popup and the end of free spins popup.
    /// </summary>
    public class Slot277FreeSpinsType
    {
        public int FreeSpinsType { get; set; }

        public int DefaultFreeSpinsMultiplier { get; set; } = 1;

        public List<List<int>> FakeReels { get; set; } = new List<List<int>>();

        public string TopPanelState { get; set; }

        public string ScatterPopupState { get; set; }

        public string EndFreeSpinsPopupState { get; set; }
    }

    /// <summary>The fake reels of slot 277's free spins for a count of wilds bought with the total bet multiplier.</summary>
    public class Slot277WildPackFakeReels
    {
        public int WildsCount { get; set; }

        public List<List<int>> FakeReels { get; set; } = new List<List<int>>();
    }
}
