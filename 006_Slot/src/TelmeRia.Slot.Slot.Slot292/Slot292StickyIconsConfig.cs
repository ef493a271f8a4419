/*
 * Holds sticky-icon settings: a default icon id and two maps keyed by int, one to a count and one
 * to a list.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot292
{
    public class Slot292StickyIconsConfig
    {
        public int DefaultStickyIconId { get; set; }
        public Dictionary<int, int> StickyWinCountDictionary { get; set; }
        public Dictionary<int, List<int>> StickyIconsPositionDictionary { get; set; }
    }
}
