using TelmeRia.Slot.Slot.Slot137.Respins;

namespace TelmeRia.Slot.Slot.Slot170.Animations
{
    /// <summary>
    /// The respin counter panel of slot 170 and the slots built on it (178, 219): slot 137's, on the slot's name convention.
    /// </summary>
    public class Slot170RespinCounterPanelComponent : Slot137RespinCounterPanelComponent
    {
        public Slot170RespinCounterPanelComponent(ISlot137RespinCounterNameConvention nameConvention, int updateDelay)
            : base(nameConvention, updateDelay)
        {
        }
    }
}
