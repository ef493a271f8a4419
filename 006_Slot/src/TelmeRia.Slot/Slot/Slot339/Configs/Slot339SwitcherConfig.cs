using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot339.Configs
{
    /// <summary>
    /// The engines each game mode of slot 339 shows (Slot339Constants): the regular engine in the base game, the free spins
    /// engines in free spins, the re-spin rows in re-spins. The nodes' states "show"/"hide" are 348's (a guess).
    /// </summary>
    public class Slot339SwitcherConfig : IDefaultSwitcherConfig
    {
        public IList<SlotSwitcherConfig> SlotSwitchers { get; set; } = new List<SlotSwitcherConfig>
        {
            new SlotSwitcherConfig
            {
                GameMode = Slot339Constants.RegularGameMode,
                EngineIndexes = new[] { Slot339Constants.RegularEngineIndex },
                ActiveState = "show",
                InactiveState = "hide"
            },
            new SlotSwitcherConfig
            {
                GameMode = Slot339Constants.FreeSpinsGameMode,
                EngineIndexes = Slot339Constants.FreeSpinsEngineIndexes.ToArray(),
                ActiveState = "show",
                InactiveState = "hide"
            },
            new SlotSwitcherConfig
            {
                GameMode = Slot339Constants.ReSpinsGameMode,
                EngineIndexes = Slot339Constants.ReSpinsEngineIndexes.ToArray(),
                ActiveState = "show",
                InactiveState = "hide"
            },
        };
    }
}
