/*
 * Holds default icon id groups for this slot. Every property is settable, so values read from the
 * "icons" key in Slot401MainConfig.Load can replace these defaults.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot401.Configs
{
    public class Slot401IconsConfig
    {
        public List<int> ScatterIcons { get; set; } = new List<int> { 11 };

        public List<int> RegularIcons { get; set; } = new List<int> { 2, 3, 4, 5, 6, 7, 8, 9, 10 };

        public List<int> WildIcons { get; set; } = new List<int> { 1 };

        public List<int> PriorityIconIds { get; set; } = new List<int> { 14, 15, };

        public List<int> FreeSpinSymbols { get; set; } = new List<int> { 14, 15 };

        public List<int> ReSpinPrizeIcons { get; set; } = new List<int> { 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29 };

        /// <summary>
        /// Id 15 also appears in FreeSpinSymbols and PriorityIconIds.
        /// </summary>
        public int FreeSpinSplitIconId { get; set; } = 15;

        public int MysteryIcon { get; set; } = 13;

        public int TallWildSymbol { get; set; } = 32;

        public int NoIcon { get; set; } = -1;

        public int EmptyIconId { get; set; } = 30;

        /// <summary>
        /// A public field rather than a property. Its keys 26 to 29 are the last four
        /// ReSpinPrizeIcons and match the icon keys in Slot401JackpotsConfig.
        /// </summary>
        public Dictionary<int, string>
            JackpotIconsMapping = new Dictionary<int, string>
            {
                {26, "jp_0"}, //mini
                {27, "jp_1"}, //minor
                {28, "jp_2"},
                {29, "jp_3"},
            };
    }
}
