using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot290.Config.ReSpin
{
    /// <summary>
    /// The respins paytable of slot 290: each upgrade icon landed raises the level, and each level has its colour
    /// and the icon that the sticky icons become.
    /// </summary>
    public class Slot290ReSpinPaytableConfig
    {
        public int UpgradeIconId { get; set; }

        public Dictionary<int, Slot290ReSpinPaytableLevel> LevelToColorMapping { get; set; } = new Dictionary<int, Slot290ReSpinPaytableLevel>();
    }

    public class Slot290ReSpinPaytableLevel
    {
        /// <summary>The icon id of this level's colour.</summary>
        public int Id { get; set; }
        public string Color { get; set; }
    }
}
