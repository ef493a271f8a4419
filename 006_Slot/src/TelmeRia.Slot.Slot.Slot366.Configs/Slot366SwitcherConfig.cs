/*
 * Declares which engines each game mode shows. Four switchers cover modes 0 to 3 with disjoint
 * engine index sets that together span 0 to 10, and every one switches between the "show" and
 * "default" states. The last mode's six engines are also split into the RedReSpinLeft and
 * RedReSpinRight lists.
 */
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot366.Configs
{
    public class Slot366SwitcherConfig : IDefaultSwitcherConfig
    {
        /// <summary>
        /// Only modes 0 and 1 have named constants; modes 2 and 3 appear as bare numbers in the
        /// list below.
        /// </summary>
        public const int RegularGameMode = 0;
        public const int FreeSpinsGameMode = 1;

        /// <summary>
        /// Engine indexes must stay in step with the params config, where regular play uses 0, free
        /// spins use 1 and respins use 2, 3 and 4, matching the first three entries here.
        /// </summary>
        public IList<SlotSwitcherConfig> SlotSwitchers { get; set; } = new List<SlotSwitcherConfig>
                                                                       {
                                                                           new()
                                                                           {
                                                                               GameMode = RegularGameMode,
                                                                               EngineIndexes = new[] { 0 },
                                                                               ActiveState = "show",
                                                                               InactiveState = "default"
                                                                           },
                                                                           new()
                                                                           {
                                                                               GameMode = FreeSpinsGameMode,
                                                                               EngineIndexes = new[] { 1 },
                                                                               ActiveState = "show",
                                                                               InactiveState = "default"
                                                                           },
                                                                           new()
                                                                           {
                                                                               GameMode = 2,
                                                                               EngineIndexes = new[] { 2, 3, 4 },
                                                                               ActiveState = "show",
                                                                               InactiveState = "default"
                                                                           },
                                                                           new()
                                                                           {
                                                                               GameMode = 3,
                                                                               EngineIndexes = new[] { 5, 6, 7, 8, 9, 10 },
                                                                               ActiveState = "show",
                                                                               InactiveState = "default"
                                                                           }
                                                                       };

        /// <summary>
        /// Together with the right list this splits mode 3's engines 5 to 10 into halves of three;
        /// the lists are set apart from that switcher, so editing one does not update the other.
        /// </summary>
        public List<int> RedReSpinLeftEngineIndexes = new List<int> {5, 6, 7};

        public List<int> RedReSpinRightEngineIndexes = new List<int> {8, 9, 10};
    }
}
