namespace TelmeRia.Slot.Slot.Slot175
{
    using System.Collections.Generic;
    using TelmeRia.Slot.SlotCommon;
    using ReelsEngine;

    /// <summary>
    /// Slot 175's params: five reels of three rows (the defaults), the scatter, the wild and the wild volcano
    /// (Slot175StickyIconComponent sticks it), and its enumerator, which nudges the reels (Slot175NudgingComponent).
    /// </summary>
    internal class Slot175SlotParams : DefaultGraphicsSlotParams
    {
        public Slot175SlotParams()
        {
            ScatterIcons = new List<IconDescr> { new IconDescr(Slot175Constants.ScatterIconId, 1) };
            WildIcons = new List<IconDescr> { new IconDescr(2, 1), new IconDescr(Slot175Constants.WildVolcanoIconId, 1) };
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            return new Slot175IconEnumerator(ReelCount, LineCount);
        }
    }
}
