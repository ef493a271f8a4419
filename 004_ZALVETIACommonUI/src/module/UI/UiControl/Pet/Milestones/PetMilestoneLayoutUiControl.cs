/*
 * Layout element loaded from a scene path with a {redBox} placeholder; it resolves no nodes of its
 * own, and its InitializeComponents only defers to the base class.
 */
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Milestones
{
    [NotUniquePerMoment(8)]
    [DynamicSceneResource("PetCommon/RewardIcons/{redBox}LE.object")]
    public class PetMilestoneLayoutUiControl : LayoutElementUiControl
    {
        public PetMilestoneLayoutUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
