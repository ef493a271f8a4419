/*
 * Maps slot modes to engine indexes: mode 0 runs engine 0, and mode 1 runs engines 1 to 3. Regular
 * and free spins share mode 0, and re-spins use mode 1. GetModeEngineIndexes throws for any other
 * mode because it uses the dictionary indexer.
 */
using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot326.Config
{
    public class Slot326SwitcherConfig : ISlotSwitcherModesEngineConfig
    {
        public IDictionary<int, IList<int>> SlotModeEngineIndexes { get; } = new Dictionary<int, IList<int>>
        {
            {0, new List<int> {0}},
            {1, new List<int> {1, 2, 3}}
        };
        
        public int RegularSlotMode => 0;
        public int FreeSpinSlotMode => 0;
        public int RespinSlotMode => 1;
        
        public IList<int> GetModeEngineIndexes(int mode)
        {
            return SlotModeEngineIndexes[mode];
        }
    }
}
