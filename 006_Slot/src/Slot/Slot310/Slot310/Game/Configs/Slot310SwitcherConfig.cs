/*
 * Supplies a fixed switcher table that maps game modes 0, 1 and 2 to engine indexes and to active
 * and inactive state names.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot310.Map.Configs
{
    public class Slot310SwitcherConfig : IDefaultSwitcherConfig
    {
        /// <summary>
        /// new int[1] holds a single 0, so mode 0 maps to engine 0.
        /// </summary>
        public IList<SlotSwitcherConfig> SlotSwitchers { get; set; } = new List<SlotSwitcherConfig>
        {
            new SlotSwitcherConfig {GameMode = 0, EngineIndexes = new int[1], ActiveState = "show", InactiveState = "default"},
            new SlotSwitcherConfig {GameMode = 1, EngineIndexes = new[] {1}, ActiveState = "show", InactiveState = "hide"},
            new SlotSwitcherConfig {GameMode = 2, EngineIndexes = new[] {2}, ActiveState = "show", InactiveState = "hide"}
        };
    }
}
