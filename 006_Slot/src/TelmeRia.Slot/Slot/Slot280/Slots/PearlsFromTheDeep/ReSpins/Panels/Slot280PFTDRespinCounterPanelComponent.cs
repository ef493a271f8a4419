/*
 * Reuses the Slot137 respin counter panel unchanged, passing the name convention and update delay
 * to its base.
 */
using TelmeRia.Slot.Slot.Slot137.Respins;

namespace TelmeRia.Slot.Slot.Slot280.Slots.PearlsFromTheDeep.ReSpins.Panels
{
    internal class Slot280PFTDRespinCounterPanelComponent : Slot137RespinCounterPanelComponent
    {
        public Slot280PFTDRespinCounterPanelComponent(ISlot137RespinCounterNameConvention nameConvention, int updateDelay) : base(nameConvention, updateDelay)
        {
        }
    }
}
