/*
 * Wraps a loaded scene object as a layout control with a placeholder container and a text node for
 * an amount. InitializeComponents looks up the nodes by id, Holder exposes the placeholder so
 * callers can attach an icon, and SetAmount writes text into the value node.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Additional
{
    [NotUniquePerMoment(notUniquePerMomentCount: 6)]
    [DynamicSceneResource("UnifiedBenefitIcons/AdditionalRewardHolders{Standard}/machineFeatures.object")]
    public class BaseGameSkuIconsHolderUiControl : LayoutElementUiControl
    {
        protected ControlNode _icon_placeholder;
        protected BitmapTextNode _value;
        protected BitmapTextNode _valueBig;

        public ContainerNode Holder => _icon_placeholder;

        public BaseGameSkuIconsHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }
        
        /// <summary>
        /// Writes the string exactly as given, with no formatting. It needs InitializeComponents to
        /// have assigned _value first.
        /// </summary>
        public void SetAmount(string duration)
        {
            _value.TextRenderer.Text = duration;
        }
        
        protected override void InitializeComponents()
        {
            _icon_placeholder = _sceneObject.FindById<ControlNode>("icon_placeholder");
            _value = _sceneObject.FindById<BitmapTextNode>("value");
            _valueBig = _sceneObject.FindById<BitmapTextNode>("valueBig");
        
            base.InitializeComponents();
        }
    }
}
