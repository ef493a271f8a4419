/*
 * Maps each game mode to the reel engine indexes it activates and the state names the switcher
 * uses for active and inactive, plus fixed indexes for the regular, free-spins, respins and
 * free-spins-respins engines.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot414.Configs
{
    public class Slot414SwitcherConfig : IDefaultSwitcherConfig
    {
        public int RegularEngineIndex { get; set; }
        /// <summary>
        /// Takes the first switcher entry whose GameMode matches and returns a new list of its
        /// indexes. For a mode with no entry it returns null rather than an empty list.
        /// </summary>
        public List<int> GetModeEngineIndexes(int gameMode)
        {
            var result = SlotSwitchers
                    .FirstOrDefault(s => s.GameMode == gameMode)?
                    .EngineIndexes
                    .ToList();
            
            return result;
        }

        public int FreeSpinsEngineIndex { get; set; } = 1;
        public int ReSpinsEngineIndex { get; set; } = 2;
        public int FreeSpinsReSpinsEngineIndex { get; set; } = 3;

        /// <summary>
        /// Mode 2 spans the 13 engines 2 to 14 and mode 3 the 15 engines 15 to 29; every entry uses
        /// "show" for active and "default" for inactive.
        /// </summary>
        public IList<SlotSwitcherConfig> SlotSwitchers { get; set; } = new List<SlotSwitcherConfig>()
        {
            new SlotSwitcherConfig { GameMode = 0, EngineIndexes = new[] { 0 }, ActiveState = "show", InactiveState = "default"},
            new SlotSwitcherConfig { GameMode = 1, EngineIndexes = new[] { 1 }, ActiveState = "show", InactiveState = "default"},
            new SlotSwitcherConfig { GameMode = 2, EngineIndexes = new[] { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14}, ActiveState = "show", InactiveState = "default"},
            new SlotSwitcherConfig { GameMode = 3, EngineIndexes = new[] { 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29 }, ActiveState = "show", InactiveState = "default"}
        };
    }
}
