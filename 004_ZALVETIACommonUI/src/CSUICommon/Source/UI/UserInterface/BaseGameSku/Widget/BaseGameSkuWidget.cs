/*
 * Small widget that shows a base-game offer's bet value and spin count and exposes a placeholder
 * node for a machine image. RenderBenefit fills both texts from a benefit record and relies on
 * InitializeComponents having found the nodes.
 */
namespace ZALVETIA.Common.UI.UserInterface.BaseGameSku
{
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Slots;
    using Slots.Common.BaseGameSku;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [SceneResource("BaseGameSku/Widget/freeSpins.object")]
    [NotUniquePerMoment(4)]
    public class BaseGameSkuWidget : UiControl
    {
        protected ControlNode _machine_placeholder;
        protected BitmapTextNode _coinsText;
        protected BitmapTextNode _fsText;

        public BaseGameSkuWidget(AbstractNode rootNode)    
            :base(rootNode)
        {
        }

        public ContainerNode ImagePlaceholder => _machine_placeholder;

        public void RenderBenefit(BaseGameSkuBenefitInfo benefit)
        {
            // The bet is written as text through ToCommaSeparatedString, while the spin count is
            // assigned as a number.
            _coinsText.TextRenderer.Text = benefit.BetValue.ToCommaSeparatedString();
            _fsText.TextRenderer.Number = benefit.SpinAmount;
        }

        protected override void InitializeComponents()
        {
            _machine_placeholder = _sceneObject.FindById<ControlNode>("machine_placeholder");
            _coinsText = _sceneObject.FindById<BitmapTextNode>("CoinsText");
            _fsText = _sceneObject.FindById<BitmapTextNode>("fsText");

            base.InitializeComponents();
        }
    }
}
