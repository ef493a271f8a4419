/*
 * Plain control loaded from a scene path with a {coin} placeholder; it resolves no nodes and adds
 * no behaviour beyond its base class.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Milestones
{
    [NotUniquePerMoment(32)]
    [DynamicSceneResource("PetCommon/RewardIcons/{coin}.object")]
    public class PetMilestoneUiControl : UiControl
    {
        public PetMilestoneUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
