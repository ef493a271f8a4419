/*
 * Holds slot switchers per game mode. GetModeEngineIndexes returns a new list of the engine
 * indexes of the first switcher whose GameMode matches, or null when none matches.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot390.Config
{
    public class Slot390SwitcherConfig : ISlot390SwitcherConfig, IDefaultSwitcherConfig
    {
        public IList<SlotSwitcherConfig> SlotSwitchers { get; set; }
        public int RespinMode { get; set; }

        public List<int> GetModeEngineIndexes(int gameMode)
        {
            var slotSwitcherConfig = SlotSwitchers.FirstOrDefault(s => s.GameMode == gameMode);
            return slotSwitcherConfig == null ? null : slotSwitcherConfig.EngineIndexes.ToList();
        }
    }
}
