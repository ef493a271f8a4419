using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot290.Config.ReSpinFeature
{
    /// <summary>
    /// The expand feature of slot 290: the lines each expansion mode opens, and the offset of the respins field lines
    /// to the view reels lines.
    /// </summary>
    public class Slot290ExpandFeatureConfig
    {
        public Dictionary<int, int> SlotExpansionModeToLineCountMapping { get; set; } = new Dictionary<int, int>();

        public int LineCountPositionOffset { get; set; }
    }
}
