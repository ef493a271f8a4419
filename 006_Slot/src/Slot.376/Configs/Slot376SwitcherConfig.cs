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
            new SlotSwitcherConfig
            {
                GameMode = 1,
                EngineIndexes = new[] { 1 },
                ActiveState = "show",
                InactiveState = "default"
            },
            new SlotSwitcherConfig
            {
                GameMode = 2,
                EngineIndexes = new[] { 2 },
                ActiveState = "show",
                InactiveState = "default"
            },
        };

        /// <summary>
        /// The free spins modes played on the regular free spins engine (1), and those on the extended reels' engine (2):
        /// the modes of Slot376FreeSpinsInfoProvider by their engine mode.
        /// </summary>
        public List<int> RegularFreeSpinEngineIndexes { get; set; } = new List<int> { 1, 3, 5 };

        public List<int> ExtendedFreeSpinEngineIndexes { get; set; } = new List<int> { 2, 4, 6, 7 };

        /// <summary>
        /// Low paying icons, which the symbol enumerator puts on the fake reels.
        /// </summary>
        public List<int> LowIcons { get; set; } = new List<int> { 8, 9, 10, 11, 12 };
    }
}
