/*
 * Sets up a default switcher with two entries. Game mode 0 activates engine 0 with state
 * "default", and game mode 1 activates the engines in Slot348Constants.ReSpinsEngineIndexes with
 * state "show". Inactive engines get "hide" in both modes.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot348.Config
{
    public class Slot348SwitcherConfig : IDefaultSwitcherConfig
    {
        /// <summary>
        /// ToArray copies the constant indexes once, when this config object is constructed.
        /// </summary>
        public IList<SlotSwitcherConfig> SlotSwitchers { get; } = new List<SlotSwitcherConfig>
        {
            new SlotSwitcherConfig
            {
                GameMode = 0,
                EngineIndexes = new[] { 0 },
                ActiveState = "default",
                InactiveState = "hide"
            },
            new SlotSwitcherConfig
            {
                GameMode = 1,
                EngineIndexes = Slot348Constants.ReSpinsEngineIndexes.ToArray(),
                ActiveState = "show",
                InactiveState = "hide"
            },
        };
    }
}
