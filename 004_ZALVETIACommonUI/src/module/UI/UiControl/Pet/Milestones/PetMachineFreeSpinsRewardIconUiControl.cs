/*
 * Reward icon that shows a machine image next to a free-spin count; both are written into nodes
 * found once in InitializeComponents.
 */
using Monosyne.Scene.V3;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Milestones
{
    [SceneResource("PetCommon/RewardIcons/freeSpinsRewardIcon.object")]
    public class PetMachineFreeSpinsRewardIconUiControl : LayoutElementUiControl
    {
        protected ControlNode _machineIconHolder;
        protected BitmapTextNode _freeSpinsValue;

        public PetMachineFreeSpinsRewardIconUiControl(Monosyne.Scene.V3.Layout.BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// A null icon is ignored. Each non-null icon is added as a further child, and nothing here
        /// removes an earlier one.
        /// </summary>
        public void SetMachineIcon(WebImageNode icon)
        {
            if (icon == null)
            {
                return;
            }
            _machineIconHolder.AddChild(icon);
        }

        /// <summary>
        /// Sets the numeric value rather than the text, so formatting is left to the text renderer.
        /// </summary>
        public void SetFreeSpinsAmount(int value)
        {
            _freeSpinsValue.TextRenderer.Number = value;
        }

        protected override void InitializeComponents()
        {
            _machineIconHolder = _sceneObject.FindById<ControlNode>("machineIconHolder");
            _freeSpinsValue = _sceneObject.FindById<BitmapTextNode>("freeSpinsValue");
            base.InitializeComponents();
        }
    }
}
