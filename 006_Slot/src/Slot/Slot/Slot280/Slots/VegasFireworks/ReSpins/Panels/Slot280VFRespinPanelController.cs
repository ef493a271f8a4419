/*
 * Reuses the Slot253 respin panel logic, bound to the scene panel named respin_panel_4.
 */
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot253.Respin;

namespace TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.ReSpins.Panels
{
    internal class Slot280VFRespinPanelController : Slot253RespinPanelController
    {
        protected override string PanelName => "respin_panel_4";

        public Slot280VFRespinPanelController(ISlotSceneProvider slotSceneProvider)
            : base(slotSceneProvider)
        { }
    }
}
