/*
 * Default base settings for the game: icon id groups, the scatter and empty icon ids, the panel
 * root node id and the re-spin fake reels. Slot326Config.Load later sets only ReSpinsFakeReels and
 * ArtServerJpPanelMapping, so all other values here stay at these defaults.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot326.Config
{
    public class Slot326BaseConfig : ISlot326BaseConfig
    {
        public int BaseReelIndex { get; set; }
        public Dictionary<int, int> ArtServerJpPanelMapping { get; set; }
        public int ScatterIconId { get; set; } = 1;
        public List<int> HighIconIds { get; set; } = new List<int> { 3, 4, 5, 6, 7 };
        public List<int> LowIconIds { get; set; } = new List<int> { 8, 9, 10, 11, 12, 13 };
        public int EmptyIconId { get; set; } = 18;
        public List<int> PriorityIconIds { get; set; } = new List<int> { 1, 3, 4, 5, 6, 7, 14, 15, 18, 19, 20 };
        /// <summary>
        /// Keyed by the re-spin game stage as a string. Slot326FakeReelsProvider caps the stage at
        /// 2, so entries for the stages it can reach must exist, or its dictionary lookup throws.
        /// </summary>
        public Dictionary<string, List<List<int>>> ReSpinsFakeReels { get; set; } = new Dictionary<string, List<List<int>>>();
        public string JpPanelRootNodeId { get; set; } = "slot_top_panel";
    }
}
