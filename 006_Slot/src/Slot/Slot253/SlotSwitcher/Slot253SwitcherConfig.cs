/*
 * Fixed mode numbers and engine layout: regular mode 0 uses engine 0, and respin mode 1 uses
 * engines 1 to 3. FreeSpinSlotMode keeps the int default of 0.
 */
using System.Collections.Generic;

using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot253.SlotSwitcher
{
    public class Slot253SwitcherConfig : ISlotSwitcherModesEngineConfig
    {
        public int RegularSlotMode { get; } = 0;

        public int FreeSpinSlotMode { get; }

        public int RespinSlotMode { get; } = 1;

        /// <summary>
        /// A mode with no entry in the dictionary makes this throw KeyNotFoundException.
        /// </summary>
        public IList<int> GetModeEngineIndexes(int mode) => SlotModeEngineIndexes[mode];

        public IDictionary<int, IList<int>> SlotModeEngineIndexes { get; } = new Dictionary<int, IList<int>>
        {
            { 0, new List<int>{ 0 } },
            { 1, new List<int>{ 1, 2, 3 } },
        };
    }
}
