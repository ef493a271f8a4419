/*
 * Default icon id groups for the game; every property has a setter, so each default list or map
 * can be replaced as a whole.
 */
using System.Linq;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot366.Configs
{
    public class Slot366IconsConfig
    {
        public int EmptyIcon { get; set; }

        public List<int> ScatterIcons { get; set; } = new List<int> {1};

        public List<int> RegularIcons { get; set; } = new List<int> {3, 4, 5, 6, 7, 8, 9, 10, 11};

        public List<int> WildIcons { get; set; } = new List<int> {2, 76, 77};

        public List<int> PriorityIconIds { get; set; } = new List<int> {1, 2};


        /// <summary>
        /// Picks a wild icon by count: 2 gives 76 and 3 gives 77, both also listed in WildIcons;
        /// any other count has no entry.
        /// </summary>
        public Dictionary<int, int> WildIconsMappingsByCount { get; set; } = new Dictionary<int, int>
        {
            {2, 76},
            {3, 77},
        };
        
        public int EmptyRespinIcon { get; set; } = 13;

        /// <summary>
        /// Holds the values produced by Range(21, 75) with 18 appended; 18 is also the only entry
        /// of NonRestoredCashIcons.
        /// </summary>
        public List<int> CashIcons { get; set; } = new Range(21, 75).ToList()
                                                                    .Concat(new List<int> {18})
                                                                    .ToList();

        public List<int> NonRestoredCashIcons { get; set; } = new List<int> {18};
    }
}
