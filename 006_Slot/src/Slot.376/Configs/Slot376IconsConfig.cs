using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot376.Configs
{
    public class Slot376IconsConfig
    {
        public List<int> RegularIcons { get; set; } = new List<int> { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };

        public List<int> WildIcons { get; set; } = new List<int> { 1 };

        public List<int> PriorityIconIds { get; set; } = new List<int> { 1, 2 };

        /// <summary>
        /// Icons that show nothing (the empty places of the reels).
        /// </summary>
        public List<int> EmptyIconsIds { get; set; } = new List<int>();

        public List<int> EmptyCashIcons { get; set; } = new List<int>();

        public List<int> SpecialIconId { get; set; } = new List<int> { 2 };

        /// <summary>
        /// The drawable index that the tall icon's engine sets on the places it covers.
        /// </summary>
        public int TallIconEngineIndexId { get; set; } = -1;
    }
}
