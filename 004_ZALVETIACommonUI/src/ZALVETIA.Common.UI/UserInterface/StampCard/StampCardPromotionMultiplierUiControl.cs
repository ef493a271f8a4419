/*
 * Shows a promotion multiplier in a text node found under the promotionMultiplierTxt control of a
 * scene loaded from a fixed resource.
 */
using System.Globalization;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.StampCard
{
    [SceneResource("StampCard/StampCardScreen/PromotionMultiplier.object", Slots.Common.Scene.Resources.AsyncStates.SynchronouslyOnly)]
    public class StampCardPromotionMultiplierUiControl : UiControl
    {
        protected ControlNode _promotionMultiplierTxt;
        protected MultilineBitmapTextNode _txt;

        public StampCardPromotionMultiplierUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        
        public void SetMultiplier(double percent)
        {
            // Invariant culture keeps '.' as the decimal separator on every locale, so 1.5 shows
            // as "1.5"; no percent sign or rounding is added, so 150 shows as "150".
            _txt.TextRenderer.Text = percent.ToString(CultureInfo.InvariantCulture);
        }
        
        protected override void InitializeComponents()
        {
            _promotionMultiplierTxt = _sceneObject.FindById<ControlNode>("promotionMultiplierTxt");
            _txt = _promotionMultiplierTxt.FindById<MultilineBitmapTextNode>("txt");
            base.InitializeComponents();
        }
    }
}
