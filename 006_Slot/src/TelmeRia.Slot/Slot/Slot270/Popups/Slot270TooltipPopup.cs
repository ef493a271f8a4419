using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace TelmeRia.Slot.Slot.Slot270.Popups
{
    [SlotResource("slot/popups/tooltip/scene.object")]
    public class Slot270TooltipPopup : PopupV3Layout<Unit>
    {
        public Slot270TooltipPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>Plays the given animation of the tooltip, then shows it in the given feature state (active or inactive).</summary>
        public void Init(string state, string animationState)
        {
            _sceneObject.PostStateMachineEvent(state);
            _sceneObject.PostStateMachineEvent(animationState);
        }
    }
}
