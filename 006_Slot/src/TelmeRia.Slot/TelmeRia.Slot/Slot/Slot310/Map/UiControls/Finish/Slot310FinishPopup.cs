using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot310.Map.UiControls.Finish
{
    /// <summary>The popup shown when the character reached the last row of the slot 310 map (the map starts again after it).</summary>
    [SceneResource("game310/slot/popups/finish/scene.object")]
    public class Slot310FinishPopup : PopupV3Layout<Unit>
    {
        public Slot310FinishPopup(ContainerNode node) : base(node)
        {
        }
    }
}
