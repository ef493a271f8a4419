/*
 * Fills in the end-of-progress-bonus popup and lets the player close it. Init writes the
 * multiplier, the total and a win-times-multiplier formula into text nodes that
 * InitializeComponents found by id, and hooks the back button to Close.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.ProgressBonus
{
    using Monosyne;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;

    using Slots.Common.Scene.Resources.Slot;

    using Monosyne.Ext;

    [DynamicSlotResource("{slot/popups/progressbar/win/scene.object}")]
    public class EndProgressBonusPopupV3 : PopupV3Layout<Unit>
    {
        private ButtonNode _backButton;

        private AbstractTextRendererNode _totalwinText;

        private AbstractTextRendererNode _formulaText;

        private AbstractTextRendererNode _multipierText;

        public EndProgressBonusPopupV3(ContainerNode node)
            : base(node)
        {
        }

        public void Init(double multiplier, double progressivePrize, double winAmount )
        {
            // The multiplier node may be missing from the scene, so it is optional; the total,
            // formula and button nodes are used without a check.
            if(this._multipierText != null)
            {
                this._multipierText.TextRenderer.Text = $"X{multiplier}";
            }

            var totalwin = progressivePrize.ToCommaSeparatedString();
            this._totalwinText.TextRenderer.Text = totalwin;
            // The total after "=" is the passed progressivePrize, not a product computed here from
            // winAmount and multiplier.
            this._formulaText.TextRenderer.Text = $"{winAmount.ToCommaSeparatedString()} X {multiplier}={totalwin}";
            // Each Init call adds another Close handler to the button, so call it once per popup.
            this._backButton.Clicked += this.Close;
        }

        protected override void InitializeComponents()
        {
            this._backButton = this._sceneObject.FindById<ButtonNode>("back_button");
            this._totalwinText = this._sceneObject.FindById<AbstractTextRendererNode>("totalwin_text");
            this._formulaText = this._sceneObject.FindById<AbstractTextRendererNode>("formula_text");
            this._multipierText = this._sceneObject.FindById<AbstractTextRendererNode>("multipier_text");
        }
    }
}
