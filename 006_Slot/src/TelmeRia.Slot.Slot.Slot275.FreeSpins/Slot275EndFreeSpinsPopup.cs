/*
 * Popup shown when free spins end, loaded from its slot resource. SetFreeSpinsData fills the spin
 * count and win amount through base-class setters, then opens the popup.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.End;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot275.FreeSpins
{
    [SlotResource("slot/popups/free-spins/win.object")]
    public class Slot275EndFreeSpinsPopup : EndFreeSpinsPopup
    {
        public Slot275EndFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }

        public void SetFreeSpinsData(int count, double win)
        {
            SetFreeSpinCount(count);
            SetWinAmount(win);
            // Posted after both setters so the popup opens with its values already in place.
            _sceneObject.PostStateMachineEvent("show");
        }
    }
}
