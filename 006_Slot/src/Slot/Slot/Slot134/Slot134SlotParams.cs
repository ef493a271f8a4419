/*
 * Graphics parameters for Slot134: the footer type, which icon ids count as scatter and wild, and
 * creation of the custom icon enumerator.
 */
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot134
{
    internal class Slot134SlotParams : DefaultGraphicsSlotParams
    {
        public Slot134SlotParams()
        {
            FooterType = FooterType.GameNameOnlyRTP;

            // The wheel of fortune icon is treated as a scatter alongside the regular scatter.
            ScatterIcons = new List<IconDescr>
            {
                new IconDescr(Slot134Constants.ScatterIconId),
                new IconDescr(Slot134Constants.WheelOfFortuneIconId)
            };

            // Both the x2 and x3 wilds and their substitute ids 23 and 24 are listed, so an icon
            // counts as wild before and after substitution.
            WildIcons = new List<IconDescr>
            {
                new IconDescr(Slot134Constants.WildIconId),
                new IconDescr(Slot134Constants.WildRegularSpinIconId),
                new IconDescr(Slot134Constants.WildIconX2Id),
                new IconDescr(Slot134Constants.WildIconX3Id),
                new IconDescr(Slot134Constants.WildSubstituteIconX2Id),
                new IconDescr(Slot134Constants.WildSubstituteIconX3Id)
            };
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            // Each call returns a new enumerator sized from ReelCount and LineCount.
            return new Slot134IconEnumerator(ReelCount, LineCount);
        }
    }
}
