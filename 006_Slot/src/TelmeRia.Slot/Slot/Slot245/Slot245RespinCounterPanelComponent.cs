using TelmeRia.Slot.Slot.Slot137.Respins;

namespace TelmeRia.Slot.Slot.Slot245
{
    /// <summary>The re-spin counter panel of slot 245: slot 137's, with its own name convention.</summary>
    public class Slot245RespinCounterPanelComponent : Slot137RespinCounterPanelComponent
    {
        public Slot245RespinCounterPanelComponent(ISlot137RespinCounterNameConvention nameConvention, int updateDelay)
            : base(nameConvention, updateDelay)
        {
        }
    }
}
