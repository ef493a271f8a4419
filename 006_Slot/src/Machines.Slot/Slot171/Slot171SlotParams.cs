/*
 * Configures this machine with four lines and five reels, and turns each scatter icon id from the
 * constants into an IconDescr whose second argument is 1.
 */
using System.Linq;
using Slots.Common.Machines;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot171
{
    internal class Slot171SlotParams : SeparatedResourceSlotParams
    {
        public Slot171SlotParams()
        {
            LineCount = 4;
            ReelCount = 5;
            ScatterIcons = Slot171Constants.ScatterIconIds.Select(i => new IconDescr(i, 1)).ToList();
        }
    }
}
