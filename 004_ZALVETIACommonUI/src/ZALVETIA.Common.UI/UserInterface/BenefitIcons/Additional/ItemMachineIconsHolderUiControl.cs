/*
 * Wraps a loaded scene object that has a placeholder container for an icon and two text nodes, all
 * found by id in InitializeComponents. Callers attach content through Holder and fill the normal
 * or large text with SetText or SetTextLarge. Both setters need the lookups to have run.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Additional
{
    [NotUniquePerMoment(notUniquePerMomentCount: 6)]
    [DynamicSceneResource("UnifiedBenefitIcons/AdditionalRewardHolders{Standard}/machineFeatures.object")]
    public class ItemMachineIconsHolderUiControl : LayoutElementUiControl
    {
        protected ControlNode _icon_placeholder;
        protected BitmapTextNode _value;
        protected BitmapTextNode _valueBig;

        public ContainerNode Holder => _icon_placeholder;

        public ItemMachineIconsHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        public void SetText(string text)
        {
            _value.TextRenderer.Text = text;
        }
        
        public void SetTextLarge(string text)
        {
            _valueBig.TextRenderer.Text = text;
        }
        
        protected override void InitializeComponents()
        {
            _icon_placeholder = _sceneObject.FindById<ControlNode>("icon_placeholder");
            _value = _sceneObject.FindById<BitmapTextNode>("value");
            _valueBig = _sceneObject.FindById<BitmapTextNode>("valueBig");
            
            // The node fields are assigned before the base call, so they are already set when it
            // runs.
            base.InitializeComponents();
        }
    }
}
