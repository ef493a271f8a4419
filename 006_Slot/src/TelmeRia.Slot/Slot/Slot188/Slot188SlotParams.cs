using System.Linq;
using ReelsEngine;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot188
{
    /// <summary>Slot 188's reels: five reels of four lines, as its sibling 171's; its scatter icon 1.</summary>
    internal class Slot188SlotParams : SeparatedResourceSlotParams
    {
        public Slot188SlotParams()
        {
            LineCount = 4;
            ReelCount = 5;
            ScatterIcons = new[] { 1 }.Select(i => new IconDescr(i, 1)).ToList();
        }
    }
}
