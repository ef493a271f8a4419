/*
 * Maps slot modes to reel engine indexes. Regular and free-spin play are both mode 0 with engine
 * 0, and respin is mode 1 with engines 1, 2 and 3. Other modes make the dictionary throw
 * KeyNotFoundException.
 */
namespace TelmeRia.Slot.Slot.Slot349.Switcher
{
    using TelmeRia.Slot.MultiEngine.SlotSwitch;
    using System.Collections.Generic;

    public class Slot349SwitcherConfig : ISlotSwitcherModesEngineConfig
    {
        public int RegularSlotMode => 0;
        public int FreeSpinSlotMode => 0;
        public int RespinSlotMode => 1;
        public IList<int> GetModeEngineIndexes(int mode) => SlotModeEngineIndexes[mode];
        public IDictionary<int, IList<int>> SlotModeEngineIndexes { get; } = new Dictionary<int, IList<int>>()
        {
            {0, new List<int>{0}},
            {1, new List<int>{1, 2, 3}}
        };
    }
}
