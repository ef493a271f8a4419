/*
 * Coupon reward icon whose only input is a discount, shown in the value text node.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Milestones
{
    [SceneResource("PetCommon/RewardIcons/coupon.object")]
    public class PetMilestoneCouponUiControl : UiControl
    {
        protected BitmapTextNode _value;

        /// <summary>
        /// Write-only. It converts the number through ToShortenedString and needs _value, so it can
        /// only be set after InitializeComponents.
        /// </summary>
        public int Discount { set { _value.TextRenderer.Text = TypeExtensions.ToShortenedString(value); } }

        public PetMilestoneCouponUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            _value = _sceneObject.FindById<BitmapTextNode>("value");
            base.InitializeComponents();
        }
    }
}
