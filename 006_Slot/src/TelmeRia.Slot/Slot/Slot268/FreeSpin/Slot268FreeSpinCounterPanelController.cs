/*
 * Adds nothing to Slot253FreeSpinsPanelController and only passes the scene provider on, so 268's
 * counter panel behaves as 253's.
 */
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot253.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot268.FreeSpin
{
    /// <summary>268's free spins counter panel: 253's ("freespin_panel").</summary>
    internal class Slot268FreeSpinCounterPanelController : Slot253FreeSpinsPanelController
    {
        public Slot268FreeSpinCounterPanelController(ISlotSceneProvider provider) : base(provider)
        {
        }
    }
}
