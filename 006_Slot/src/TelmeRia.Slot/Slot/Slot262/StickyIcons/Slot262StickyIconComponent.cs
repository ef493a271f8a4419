using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot137;

namespace TelmeRia.Slot.Slot.Slot262.StickyIcons
{
    /// <summary>
    /// The sticky icons of slot 262's re-spins: slot 137's (262's builder adds 137's respin counter and its cash icons
    /// are 137's), that stick all the icons at once or those of one reel.
    /// </summary>
    internal class Slot262StickyIconComponent : Slot137StickyIconComponent, ISlot262StickyController
    {
        public Slot262StickyIconComponent(IEnumerable<int> triggerIconIds, int stickyFrameIconId, int stickyIconId,
            int regularEngineIndex, params int[] staticEngineIndexes)
            : base(triggerIconIds, stickyFrameIconId, stickyIconId, regularEngineIndex, staticEngineIndexes)
        {
        }

        public void StickAllIcons() => StickIcons();

        public void StickIconsForReel(int reel) => StickIcons(reel);
    }
}
