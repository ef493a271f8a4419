/*
 * Settable data holder for icon id groups read from the IconsConfig JSON section, grouping icon
 * ids by role.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot390.Config
{
    public class Slot390IconsConfig
    {
        public List<int> FreeSpinIcons { get; set; }
        public int EmptyIconId { get; set; }
        public List<int> RegularIcons { get; set; }
        public List<int> WildIcons { get; set; }
        public List<int> ScatIcons { get; set; }
        public List<int> MysteryIcons { get; set; }
        public List<int> PriorityIconIds { get; set; }
        public List<int> BgScatterIconIds { get; set; }
        public List<int> RsScatterIconIds { get; set; }
        public List<int> RsJackpotIconIds { get; set; }
        public List<int> RsMultiplierIconIds { get; set; }
        public List<int> RsCoinIconIds { get; set; }
        public IDictionary<string, List<int>> ScatterColorByIconId { get; set; }
        public IDictionary<string, string> RsJackpotIdToNamedJackpot { get; set; }
        public int GreenIconWithoutMultiplier { get; set; }
        /// <summary>
        /// Maps a re-spin mode number to the icons that Slot390RespinsFakeReelsConfig mixes into
        /// that mode's fake reels. Modes 1 to 7 are read, and a mode with no entry adds no icons.
        /// </summary>
        public Dictionary<int, List<int>> IconsByRespinMode { get; set; }
    }
}
