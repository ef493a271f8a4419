/*
 * Fixed slot layout and icon ids; ReelCount 5 makes reel 4 the last reel used by the anticipation
 * checks.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Slot.Slot.Slot340.Configs
{
    public class Slot340SlotConfig
    {
        public int LineCount { get; } = 4;
        public int ReelCount { get; } = 5;
        public int ScatterIconId { get; } = 1;
        public int ScatterRetriggerIconId { get; } = 39;
        public int WildIconId { get; } = 2;
        public int WildX2IconId { get; } = 15;
        public int WildX3IconId { get; } = 16;
        /// <summary>
        /// Has no initializer, so it is always 0.
        /// </summary>
        public int RegularEngineIndex { get; }
        public IList<int> RegularEngineIndexes { get; } = new List<int> { 0 };
        /// <summary>
        /// Twelve ids, 3 through 14.
        /// </summary>
        public IList<int> RegularIconIds { get; } = Enumerable.Range(3, 12).ToList();
        public Range RegularIconIdsRange { get; } = new Range(3, 12);
    }
}
