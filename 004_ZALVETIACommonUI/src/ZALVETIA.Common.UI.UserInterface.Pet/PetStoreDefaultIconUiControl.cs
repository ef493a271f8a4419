/*
 * Scene control for the pet store's default icon, loaded from its scene resource; it adds no nodes
 * or behaviour of its own beyond the base control.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Pet
{
    [SceneResource("PetCommon/WashMeIndicator/PetStoreIcon.object")]
    public class PetStoreDefaultIconUiControl : UiControl
    {
        public PetStoreDefaultIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
