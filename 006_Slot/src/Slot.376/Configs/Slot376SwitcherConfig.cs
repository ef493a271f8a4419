using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot376.Configs
{
    public class Slot376SwitcherConfig : IDefaultSwitcherConfig
    {
        public IList<SlotSwitcherConfig> SlotSwitchers { get; set; } = new List<SlotSwitcherConfig>
        {
            new SlotSwitcherConfig
            {
                GameMode = 0,
                EngineIndexes = new[] { 0 },
                ActiveState = "show",
                InactiveState = "default"
            },
        };

        /// <summary>
        /// Engines of the free spins modes without extended reels, and of those with.
        /// </summary>
        public List<int> RegularFreeSpinEngineIndexes { get; set; } = new List<int>();

        public List<int> ExtendedFreeSpinEngineIndexes { get; set; } = new List<int>();

        /// <summary>
        /// Low paying icons, which the symbol enumerator puts on the fake reels.
        /// </summary>
        public List<int> LowIcons { get; set; } = new List<int> { 8, 9, 10, 11, 12 };
    }
}
