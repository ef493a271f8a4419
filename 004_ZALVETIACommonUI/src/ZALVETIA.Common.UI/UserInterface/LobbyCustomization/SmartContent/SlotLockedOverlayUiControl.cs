/*
 * Overlay control that only loads its scene object and looks up no nodes of its own.
 */
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.SmartContent
{
    [SceneResource("LobbyCustomization/SlotIcon/Locked.object", AsyncStates.Sync)]
    [NotUniquePerMoment(300)]
    public class SlotLockedOverlayUiControl : UiControl
    {
        public SlotLockedOverlayUiControl(ContainerNode rootNode) : base(rootNode)
        {

        }

        /// <summary>
        /// Nothing is looked up here; setup is left to the base class.
        /// </summary>
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
