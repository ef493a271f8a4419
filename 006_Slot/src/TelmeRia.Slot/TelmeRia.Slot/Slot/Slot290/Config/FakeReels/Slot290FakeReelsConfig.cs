using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot290.Config.FakeReels
{
    /// <summary>
    /// The respins fake reels of slot 290, one set per paytable level, and the empty icon they show between icons.
    /// </summary>
    public class Slot290FakeReelsConfig
    {
        public int EmptyIcon { get; set; }

        public List<Slot290FakeReelsModel> FakeReelsConfigs { get; set; } = new List<Slot290FakeReelsModel>();
    }

    public class Slot290FakeReelsModel
    {
        public int Level { get; set; }

        /// <summary>The fake reels by lines (transposed to reels when used).</summary>
        public List<List<int>> FakeReels { get; set; } = new List<List<int>>();
    }
}
