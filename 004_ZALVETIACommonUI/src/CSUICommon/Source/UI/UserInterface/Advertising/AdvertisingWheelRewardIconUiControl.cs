/*
 * Icon control with no members of its own: it binds to its scene resource through the base
 * constructor, and its whole look comes from the loaded scene.
 */
namespace ZALVETIA.Common.UI.UserInterface.Advertising
{
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [DynamicSceneResource("IronSource/RewardIcons/{wheelXp}.object")]
    [NotUniquePerMoment(10)]
    public class AdvertisingWheelRewardIconUiControl : UiControl
    {
        public AdvertisingWheelRewardIconUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }
    }
}
