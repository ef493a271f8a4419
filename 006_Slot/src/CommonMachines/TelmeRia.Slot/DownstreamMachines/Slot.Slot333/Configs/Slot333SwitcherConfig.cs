/*
 * Maps slot modes to lists of engine indexes. Regular and free-spin play share mode 0, which runs
 * engine 0. Respin mode 1 runs engines 1, 2 and 3.
 */
using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot333.Configs {
    public class Slot333SwitcherConfig : ISlotSwitcherModesEngineConfig {
        private const int RegularMode = 0;

        private const int ReSpinMode = 1;

        public int RegularSlotMode => RegularMode;

        public int FreeSpinSlotMode => RegularMode;

        public int RespinSlotMode => ReSpinMode;

        /// <summary>
        /// A mode other than 0 or 1 throws KeyNotFoundException from the dictionary indexer.
        /// </summary>
        public IList<int> GetModeEngineIndexes(int mode) {
            return SlotModeEngineIndexes[mode];
        }

        public IDictionary<int, IList<int>> SlotModeEngineIndexes { get; } =
            new Dictionary<int, IList<int>>() {
                {RegularMode, new List<int>() {0}},
                {ReSpinMode, new List<int>() {1, 2, 3}}
            };
    }
}
