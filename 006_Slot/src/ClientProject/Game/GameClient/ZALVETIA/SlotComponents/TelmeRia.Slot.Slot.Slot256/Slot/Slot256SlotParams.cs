/*
 * Fixed layout for this slot: 5 reels of 3 lines, using the Referent footer type.
 */
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot256
{
    public class Slot256SlotParams : SeparatedResourceSlotParams
    {
        public Slot256SlotParams()
        {
            LineCount   = 3;
            ReelCount   = 5;
            FooterType  = FooterType.Referent;
        }
    }
}
