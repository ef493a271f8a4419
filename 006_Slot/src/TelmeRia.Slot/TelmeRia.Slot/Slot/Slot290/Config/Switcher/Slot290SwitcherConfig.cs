using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot290.Config.Switcher
{
    /// <summary>
    /// The slot modes of slot 290: the regular and the respins engines (each game mode shows the engine of its index,
    /// as the respins workers set it).
    /// </summary>
    public class Slot290SwitcherConfig : IDefaultSwitcherConfig
    {
        public int RegularEngineIndex { get; set; } = 0;
        public int ReSpinsEngineIndex { get; set; } = 1;

        public IList<SlotSwitcherConfig> SlotSwitchers => new List<SlotSwitcherConfig>
        {
            new SlotSwitcherConfig
            {
                GameMode = RegularEngineIndex,
                EngineIndexes = new[] {RegularEngineIndex},
                ActiveState = "show",
                InactiveState = "hide",
            },
            new SlotSwitcherConfig
            {
                GameMode = ReSpinsEngineIndex,
                EngineIndexes = new[] {ReSpinsEngineIndex},
                ActiveState = "show",
                InactiveState = "hide",
            },
        };
    }
}
