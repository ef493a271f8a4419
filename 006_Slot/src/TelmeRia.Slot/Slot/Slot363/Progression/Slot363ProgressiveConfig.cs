/*
 * Slot363 ids for chest progressives, chest wilds and their substitutes, plus a map from four wild
 * ids to pairs of ids, where each pair begins with its key.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot286.Progressive;

namespace TelmeRia.Slot.Slot.Slot363.Progression
{
    public class Slot363ProgressiveConfig : Slot286ProgressiveConfig
    {
        public override IList<int> ChestProgressiveIds { get; set; } =
            new List<int> {0, 1, 2, 18};

        public override IList<int> ChestWildIds { get; set; } =
            new List<int> { 15, 16, 17, 47, 42, 43, 44 };

        /// <summary>
        /// Holds the same seven ids, in the same order, as ChestWildIds.
        /// </summary>
        public override IList<int> ChestWildSubstituteIds { get; set; } =
            new List<int> { 15, 16, 17, 47, 42, 43, 44 };

        public override IDictionary<int, IList<int>> MappingIconIds { get; set; } =
            new Dictionary<int, IList<int>> { 
                {15, new List<int> {15, 42}},
                {16, new List<int> {16, 43}},
                {17, new List<int> {17, 44}},
                {47, new List<int> {47, 59}}
            };

    }
}
