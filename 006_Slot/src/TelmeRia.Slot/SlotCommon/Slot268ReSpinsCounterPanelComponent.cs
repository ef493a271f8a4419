using TelmeRia.Slot.Slot.Slot137.Respins;

namespace TelmeRia.Slot.SlotCommon
{
    /// <summary>
    /// The respin counter panel of slot 268: slot 137's, with the name convention and update delay its module gives.
    /// (In TelmeRia.Slot.SlotCommon, where both 268's builder and module see it.)
    /// </summary>
    public class Slot268ReSpinsCounterPanelComponent : Slot137RespinCounterPanelComponent
    {
        public Slot268ReSpinsCounterPanelComponent(ISlot137RespinCounterNameConvention nameConvention, int updateDelay)
            : base(nameConvention, updateDelay)
        {
        }
    }
}
