/*
 * Sets slot parameters with four lines and two scatter icons, whose ids are the first two entries
 * of Slot129Constants.ScatterIconIds.
 */
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot129;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot140
{
    public class Slot140Params : SeparatedResourceSlotParams
    {
        public Slot140Params()
        {
            LineCount = 4;
            ScatterIcons = new List<IconDescr>
            {
                new IconDescr(Slot129Constants.ScatterIconIds[0], 1),
                new IconDescr(Slot129Constants.ScatterIconIds[1], 1),
            };
        }
    }
}
