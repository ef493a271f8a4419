/*
 * Holds grid defaults of 5 reels and 3 lines, plus the empty icon id and the regular icon ids.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot269.Config
{
    public class Slot269CommonConfig
    {
        public int ReelCount { get; set; } = 5;

        public int LineCount { get; set; } = 3;

        public int EmptyIconId { get; set; }

        public IList<int> RegularIconIds { get; set; } = new List<int>();
    }
}
