/*
 * Four slot modes and the engine indexes each one drives: regular and free spins share engine 0,
 * respins run engines 1–3 together and the giant-reel respin uses engine 4. GetModeEngineIndexes
 * indexes the dictionary directly, so a mode outside 0–3 throws KeyNotFoundException.
 */
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.SlotCommon.Slot252;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot317.Config
{
    internal class Slot317SwitcherConfig : ISlot252SlotSwitcherConfig
    {
        public int RegularSlotMode => 0;

        public int FreeSpinSlotMode => 1;

        public int RespinSlotMode => 2;

        public int RespinGiantReelSlotMode => 3;

        public IList<int> GetModeEngineIndexes(int mode) => SlotModeEngineIndexes[mode];

        public IDictionary<int, IList<int>> SlotModeEngineIndexes { get; } = new Dictionary<int, IList<int>>
        {
            {0, new List<int>{0}},
            {1, new List<int>{0}},
            {2, new List<int>{1, 2, 3}},
            {3, new List<int>{4}},
        };
    }
}
