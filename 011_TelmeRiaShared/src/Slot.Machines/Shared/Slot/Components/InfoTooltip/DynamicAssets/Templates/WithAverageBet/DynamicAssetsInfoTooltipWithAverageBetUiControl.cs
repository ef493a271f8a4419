/*
 * Average-bet tooltip control that resolves its background and text-holder nodes from the scene
 * object, accepts a background image, and shows an average bet in a text node assigned by the
 * template factory.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Shared.Slot.Components.InfoTooltip.DynamicAssets.Templates.WithAverageBet
{
    [SceneResource("SlotInfoTooltip/Controls/infoTooltip_average_bet.object", AsyncStates.NoAsync)]
    public class DynamicAssetsInfoTooltipWithAverageBetUiControl : DynamicAssetsInfoTooltipUiControlBase
    {
        protected ColorCorrectionNode _background_holder;
        protected ControlNode _controlNode_background;
        protected ContainerNode _average_bet_text_holder;
        protected SpriteNode _background;

        /// <summary>
        /// Container into which the factory builds the average bet text.
        /// </summary>
        public ContainerNode AverageBetHolder => _average_bet_text_holder;

        /// <summary>
        /// Set by the factory's WithText step; SetAverageBet dereferences it, so it must be
        /// assigned first.
        /// </summary>
        public TtfTextNode2 AverageBetHolderText { get; set; }

        public DynamicAssetsInfoTooltipWithAverageBetUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void SetBackgroundImage(SpriteNode imageNode)
        {
            _controlNode_background.SetImageWithLinearLayout(imageNode);
        }

        public void SetAverageBet(double averageBet)
        {
            // The value is shown as formatted by ToCommaSeparatedString.
            AverageBetHolderText.TextRenderer.Text = averageBet.ToCommaSeparatedString();
        }

        protected override void InitializeComponents()
        {
            // Here the background holder is a ColorCorrectionNode, and the text holder sits under
            // it alongside the control node, so both lookups start from it before base
            // initialization runs.
            _background_holder = _sceneObject.FindById<ColorCorrectionNode>("background_holder");
            _controlNode_background = _background_holder.FindById<ControlNode>("controlNode_background");
            _average_bet_text_holder = _background_holder.FindById<ContainerNode>("average_bet_text_holder");
            _background = _controlNode_background.FindById<SpriteNode>("background");
            base.InitializeComponents();
        }
    }
}
