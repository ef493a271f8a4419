/*
 * Overlay control that only loads its scene object, chosen by a path with an {Ace} placeholder,
 * and looks up no nodes of its own.
 */
namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.SmartContent
{
    using Monosyne.Scene.V3;
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;

    [DynamicSceneResource("LobbyCustomization/SlotIcon/{Ace}.object", AsyncStates.Sync)]
    [NotUniquePerMoment(1500)]
    public class SlotIconOverlayUiControl : UiControl
    {
        public SlotIconOverlayUiControl(ContainerNode rootNode) : base(rootNode)
        {

        }

        /// <summary>
        /// Nothing is looked up here; all setup is left to the base class.
        /// </summary>
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
