using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot268.FreeSpin
{
    /// <summary>The free spins counter panel, shown and counted on the free spins' events as 287's.</summary>
    public class Slot268FreeSpinsCounterPanelComponent : Slot287FreeSpinsPanelComponent
    {
        public Slot268FreeSpinsCounterPanelComponent(ISlotSceneProvider slotSceneProvider) : base(slotSceneProvider)
        {
        }
    }
}
