/*
 * Declares which reel engines show in each game mode: mode 0 shows engine 0 and mode 1 shows
 * engines 1 to 3, each switching between "show" and "hide" states. BaseGameMode defaults to 0 and
 * ReSpinMode to 1, matching the two switcher entries.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot401.Configs
{
    public class Slot401SwitcherConfig : IDefaultSwitcherConfig
    {
        public int BaseGameMode { get; private set; }

        public int ReSpinMode { get; private set; } = 1;

        public IList<SlotSwitcherConfig> SlotSwitchers { get; } = new List<SlotSwitcherConfig>
        {
            new SlotSwitcherConfig
            {
                GameMode = 0,
                EngineIndexes = new[] {0},
                ActiveState = "show",
                InactiveState = "hide",
            },
            new SlotSwitcherConfig
            {
                GameMode = 1,
                EngineIndexes = new[] {1, 2, 3},
                ActiveState = "show",
                InactiveState = "hide",
            },
        };
    }
}
