using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.SlotCommon.Slot252;

namespace TelmeRia.Slot.Slot.Slot305.SlotSwitcher
{
    /// <summary>
    /// The reel engines of each part of slot 305, from the slot modes of its switcher config: the base game engine,
    /// the re-spins mini reels, and in the free spins and giant re-spins modes the giant reel (each mode's first
    /// engine) and the reels around it.
    /// </summary>
    public class Slot305EngineIndexesProvider
    {
        public Slot305EngineIndexesProvider(ISlot252SlotSwitcherConfig switcherConfig)
        {
            RegularEngines = switcherConfig.GetModeEngineIndexes(switcherConfig.RegularSlotMode).ToList();
            RegularEngine = RegularEngines.First();
            ReSpinEngines = switcherConfig.GetModeEngineIndexes(switcherConfig.RespinSlotMode).ToList();

            var freeSpinEngines = switcherConfig.GetModeEngineIndexes(switcherConfig.FreeSpinSlotMode);
            GiantFsEngines = freeSpinEngines.Take(1).ToList();
            RegularAndFsEngines = RegularEngines.Concat(freeSpinEngines.Skip(1)).ToList();

            var giantReSpinEngines = switcherConfig.GetModeEngineIndexes(switcherConfig.RespinGiantReelSlotMode);
            GiantReSpinBigEngines = giantReSpinEngines.Take(1).ToList();
            GiantReSpinSmallEngines = giantReSpinEngines.Skip(1).ToList();
        }

        public int RegularEngine { get; }

        public IList<int> RegularEngines { get; }

        public IList<int> ReSpinEngines { get; }

        public IList<int> GiantFsEngines { get; }

        public IList<int> RegularAndFsEngines { get; }

        public IList<int> GiantReSpinBigEngines { get; }

        public IList<int> GiantReSpinSmallEngines { get; }
    }
}
