/*
 * A popup with no result whose layout comes from the scene object named in its resource attribute.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Components.PopupsComponents.InfoPopup.V3
{
    [SlotResource("slot/popups/info/scene.object")]
    public class InfoPopup : PopupV3Layout<Unit>
    {
        public InfoPopup(ContainerNode node) : base(node)
        {
        }
    }
}
