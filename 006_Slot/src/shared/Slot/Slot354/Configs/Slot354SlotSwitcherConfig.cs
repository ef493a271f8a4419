/*
 * Maps slot modes to engine indexes: mode 0 runs on engine 0 and mode 1 on engines 1 to 8, which
 * split into left and right halves of four each.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot354.Configs
{
    public class Slot354SlotSwitcherConfig
    {
        public int RegularAndFreeSpinSlotMode { get; } = 0;
        public int ReSpinSlotMode { get; } = 1;

        /// <summary>
        /// Uses the dictionary indexer, so GetModeEngineIndexes(ReSpinSlotMode) returns 1 to 8, and
        /// any mode other than 0 or 1 throws KeyNotFoundException.
        /// </summary>
        public IList<int> GetModeEngineIndexes(int mode)
        {
            return SlotModeEngineIndexes[mode];
        }

        public IDictionary<int, IList<int>> SlotModeEngineIndexes { get; } = new Dictionary<int, IList<int>>()
        {
            {0, new List<int>() {0}},
            {1, new List<int>() {1, 2, 3, 4, 5, 6, 7, 8}}
        };

        public List<int> ReSpinLeftEngineIndexes = new List<int>() {1, 2, 3, 4};
        public List<int> ReSpinRightEngineIndexes = new List<int>() {5, 6, 7, 8};

        public string SlotObjectNamePattern { get; set; } = "slot_{0}";
    }
}
