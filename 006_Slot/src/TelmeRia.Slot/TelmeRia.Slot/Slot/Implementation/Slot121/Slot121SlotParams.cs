/*
 * Slot parameters for Slot121: three lines, a wins-lines-only footer and two wild icons with ids 2
 * and 15.
 */
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot121
{
    public class Slot121SlotParams : SeparatedResourceSlotParams
    {
        public Slot121SlotParams()
        {
            LineCount = 3;
            FooterType = FooterType.WinsLinesOnly;

            WildIcons = new List<IconDescr>
            {
                new IconDescr(2, 1),
                new IconDescr(15, 1)
            };
        }
    }
}
