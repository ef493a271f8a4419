/*
 * Default tooltip control bound to its scene object; it resolves the background nodes and places a
 * supplied background image.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Shared.Slot.Components.InfoTooltip.DynamicAssets.Templates.Default
{
    /// <summary>
    /// Scene object the control is built from, loaded without async states.
    /// </summary>
    [SceneResource("SlotInfoTooltip/Controls/infoTooltip_default.object", AsyncStates.NoAsync)]
    public class DynamicAssetsInfoTooltipDefaultUiControl : DynamicAssetsInfoTooltipUiControlBase
    {
        protected LinearLayoutGroupNode _background_holder;
        protected ControlNode _controlNode_background;
        protected SpriteNode _background;

        public DynamicAssetsInfoTooltipDefaultUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void SetBackgroundImage(SpriteNode imageNode)
        {
            // Requires InitializeComponents to have run first, otherwise the control node is null.
            _controlNode_background.SetImageWithLinearLayout(imageNode);
        }

        protected override void InitializeComponents()
        {
            // Each node is looked up under the previous one, so renaming any of these ids in the
            // scene breaks the chain; base initialization runs only after all fields are resolved.
            _background_holder = _sceneObject.FindById<LinearLayoutGroupNode>("background_holder");
            _controlNode_background = _background_holder.FindById<ControlNode>("controlNode_background");
            _background = _controlNode_background.FindById<SpriteNode>("background");
            base.InitializeComponents();
        }
    }
}
