/*
 * Maps game modes to engine indexes for the slot switcher. SlotSwitchers holds one entry for each
 * mode 0 to 4 with show and hide states, and GetModeEngineIndexes searches it to answer which
 * engines a mode uses.
 */
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot384.Configs
{
    public class Slot384SwitcherConfig : IDefaultSwitcherConfig
    {
        /// <summary>
        /// Returns the indexes of the first entry whose GameMode matches, as a new list so the
        /// caller cannot alter the stored array; an unknown mode, such as 5, yields null rather
        /// than an empty list.
        /// </summary>
        public List<int> GetModeEngineIndexes(int gameMode)
        {
            SlotSwitcherConfig switcher = SlotSwitchers.FirstOrDefault(s => s.GameMode == gameMode);
            if (switcher == null)
            {
                return null;
            }

            return switcher.EngineIndexes.ToList();
        }

        public IList<SlotSwitcherConfig> SlotSwitchers { get; } = new List<SlotSwitcherConfig>()
        {
            new ()
            {
                // new int[1] is a one-element array holding 0, so mode 0 uses engine 0; each other
                // entry likewise maps mode n to engine n, e.g. mode 3 returns [3].
                GameMode = 0,
                EngineIndexes = new int[1],
                ActiveState = "show",
                InactiveState = "hide"
            },
            new ()
            {
                GameMode = 1,
                EngineIndexes = new int [1] {1},
                ActiveState = "show",
                InactiveState = "hide"
            },
            new ()
            {
                GameMode = 2,
                EngineIndexes = new int [1] {2},
                ActiveState = "show",
                InactiveState = "hide"
            },
            new ()
            {
                GameMode = 3,
                EngineIndexes = new int [1] {3},
                ActiveState = "show",
                InactiveState = "hide"
            },
            new ()
            {
                GameMode = 4,
                EngineIndexes = new int [1] {4},
                ActiveState = "show",
                InactiveState = "hide"
            }
        };
    }
}
