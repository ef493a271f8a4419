/*
 * Popup layout loaded from its slot scene resource; a caller picks its look by posting a
 * state-machine event once it is created.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace TelmeRia.Slot.Slot.Slot270.Popups
{
    [SlotResource("slot/popups/max_watermark/scene.object")]
    public class Slot270MaxWatermarkPopup : PopupV3Layout<Unit>
    {
        public Slot270MaxWatermarkPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>Shows the popup in the given state.</summary>
        public void Init(string state)
        {
            // The caller's string is posted unchanged as the event name, and it is not checked
            // against the scene's events here.
            _sceneObject.PostStateMachineEvent(state);
        }
    }
}
