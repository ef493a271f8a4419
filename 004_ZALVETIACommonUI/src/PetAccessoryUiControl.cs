/*
 * A big pet accessory icon built from the scene path pattern in its attribute. It looks up no
 * nodes of its own and leaves initialization to the base.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Pet.PetAccessoryIcons
{
    [DynamicSceneResource("BenefitIcons/Icons/PetAccessory{1}Big.object")]
    public class PetAccessoryUiControl : UiControl
    {
        public PetAccessoryUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
