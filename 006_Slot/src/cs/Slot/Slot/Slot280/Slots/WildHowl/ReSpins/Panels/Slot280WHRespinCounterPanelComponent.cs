/*
 * Adds no behaviour of its own, passing the name convention and update delay straight to the
 * inherited respin counter panel component.
 */
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Respins;

namespace TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.ReSpins.Panels
{
    internal class Slot280WHRespinCounterPanelComponent : Slot137RespinCounterPanelComponent
    {
        public Slot280WHRespinCounterPanelComponent(ISlot137RespinCounterNameConvention nameConvention, int updateDelay) : base(nameConvention, updateDelay)
        {
        }
    }
}
