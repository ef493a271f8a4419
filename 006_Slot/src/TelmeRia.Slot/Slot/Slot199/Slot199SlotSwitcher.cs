using System.Collections.Generic;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot199
{
    /// <summary>
    /// Turns slot 199's reel engines on and off: while respins go on, the respins slot's engines; else the regular engine
    /// of the active game zone (as slot 189's switcher does with its zones).
    /// </summary>
    internal class Slot199SlotSwitcher
    {
        private readonly IList<ReelEngine> _reelEngines;
        private readonly IList<Slot199ReelMapping> _reelMappings;

        public Slot199SlotSwitcher(IList<ReelEngine> reelEngines, IList<Slot199ReelMapping> reelMappings)
        {
            _reelEngines = reelEngines;
            _reelMappings = reelMappings;
        }

        public void SwitchEngines(bool isReSpinsActive, int activeGameZone)
        {
            for (var index = 0; index < _reelEngines.Count && index < _reelMappings.Count; index++)
            {
                _reelEngines[index].Active = _reelMappings[index].IsActiveIn(isReSpinsActive, activeGameZone);
            }
        }
    }
}
