using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot383.Configs
{
    public class Slot383IconsConfig
    {
        /// <summary>
        /// The regular scatter, and the scatters that the server places before (15) and after (16) the reels stop.
        /// </summary>
        public List<int> ScatterIconIds { get; set; } = new List<int> { 10, 15, 16 };

        public int RegularScatterIconId { get; set; } = 10;

        public List<int> RegularIconIds { get; set; } = new List<int> { 1, 3, 4, 5, 6, 7, 8, 9, 11 };

        public List<int> MysteryIconIds { get; set; } = new List<int> { 12 };

        public List<int> PriorityIconIds { get; set; } = new List<int> { 10, 15, 16 };
    }
}
