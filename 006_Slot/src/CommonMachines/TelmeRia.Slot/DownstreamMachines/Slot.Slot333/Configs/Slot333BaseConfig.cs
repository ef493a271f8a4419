/*
 * Default settings for the 333 machine behind the Slot326 base-config contract. They cover the
 * scatter icon, the high and low icon groups, an empty icon id, a priority list and named fake
 * reels for respins.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot326.Config;

namespace TelmeRia.Slot.Slot.Slot333.Configs {
    public class Slot333BaseConfig : ISlot326BaseConfig {
        public int BaseReelIndex { get; set; }
        public Dictionary<int, int> ArtServerJpPanelMapping { get; set; }
        public string JpPanelRootNodeId { get; set; } = "slot_top_panel";
        public int ScatterIconId { get; set; } = 1;
        public List<int> HighIconIds { get; set; } = new() { 2, 3, 4, 5 };
        public List<int> LowIconIds { get; set; } = new() { 6, 7, 8, 9, 10 };
        public int EmptyIconId { get; set; } = 18;
        /// <summary>
        /// The ids 1 to 10 cover the scatter, every high icon and every low icon, but not the empty
        /// id 18.
        /// </summary>
        public List<int> PriorityIconIds { get; set; } = new() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
        /// <summary>
        /// Starts empty, with no fake reel sets.
        /// </summary>
        public Dictionary<string, List<List<int>>> ReSpinsFakeReels { get; set; } = new();
    }
}
