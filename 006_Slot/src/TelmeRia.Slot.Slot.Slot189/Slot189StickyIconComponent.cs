using System.Collections.Generic;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon.Slot189;

namespace TelmeRia.Slot.Slot.Slot189
{
    /// <summary>
    /// The pearls of slot 189's respins that stick on the reels of the given engines (the config's respins pearls).
    /// Only what its builder gives it is written yet: the sticky pearls' animations are not.
    /// </summary>
    public class Slot189StickyIconComponent : EnvironmentComponent
    {
        protected readonly IList<int> StickyIconIds;
        protected readonly IList<int> EngineIndexes;

        public Slot189StickyIconComponent(Slot189Config config, IList<int> engineIndexes)
        {
            StickyIconIds = config.Respins.Pearls;
            EngineIndexes = engineIndexes;
        }
    }
}
