/*
 * Popup layout loaded from the all-wins-multi scene resource, with no content of its own. Back
 * navigation always returns false instead of deferring to the base layout.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Easing;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using ControlState = Monosyne.Scene.V3.ControlState;

namespace TelmeRia.Slot.Slot.Slot178
{
    [SlotResource("slot/popups/allwinsmulti/scene.object")]
    public class Slot178MultiWinPopup : PopupV3Layout<Unit>
    {
        public Slot178MultiWinPopup(ContainerNode node) : base(node)
        {
        }
        
        public override bool OnNavigateBack() => false;
    }
}
