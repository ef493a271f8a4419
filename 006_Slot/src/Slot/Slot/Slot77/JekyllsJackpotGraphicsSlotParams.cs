/*
 * Game parameters for five reels of four lines. Icons 2, 0 and 13 are wilds and are also stacked
 * icons with minimum length 4. The game uses an icon enumerator that wraps the default one with
 * stack mapping. FastCashId is left at its default of 0 by this constructor.
 */
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot77
{
    internal class JekyllsJackpotGraphicsSlotParams : DefaultGraphicsSlotParams, IStackedIconsSlotParams, ICustomBonusGraphicsSlotParams
    {
        public int SimpleWildId;
        public int FastCashId;
        public List<int> BonusIconsList { get; set; }
        public List<IconDescr> StackedIcons { get; set; }

        public JekyllsJackpotGraphicsSlotParams()
        {
            SimpleWildId = 2;
            LineCount = 4;
            ReelCount = 5;
            WildIcons = new List<IconDescr>{ new IconDescr(2, 1), new IconDescr(0, 1), new IconDescr(13, 1) };
            StackedIcons = new List<IconDescr> { new IconDescr(2, 4), new IconDescr(0, 4), new IconDescr(13, 4) };
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            // Passing this lets the StackedMap read ReelCount, LineCount and StackedIcons; its
            // cast to IStackedIconsSlotParams holds because this class implements that interface.
            return new JekyllsJackpotActionIconEnumerator(new DefaultIconEnumerator(ReelCount, LineCount), this);
        }
    }
}
