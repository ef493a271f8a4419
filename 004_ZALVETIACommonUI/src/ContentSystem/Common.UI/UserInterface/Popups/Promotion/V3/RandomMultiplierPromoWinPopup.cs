/*
 * Shows the random-multiplier promotion win popup. InitializeComponents uses BfSearch to find the
 * page, the back button and two bitmap text fields by name. OnInitialize then connects the back
 * button to Close and posts the win_promo event to the page's state machine. ConfigurePopup writes
 * the total win and a formula that splits it back into the multiplier times a base win.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.Promotion.V3
{
    using Monosyne;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;

    using Slots.Common.Scene.Resources.Slot;

    using Monosyne.Ext;

    [SlotResource("bonus/win/scene.object")]
    public class RandomMultiplierPromoWinPopup : PopupV3Layout<Unit>
    {
        private const string WIN_PROMO_STATE = "win_promo";

        private ControlNode _page;

        private ButtonNode _backButton;

        private BitmapTextNode _totalWinTextField;

        private BitmapTextNode _formulaTextField;

        /// <summary>
        ///     Initializes a new instance of the <see cref="RandomMultiplierPromoWinPopup" /> class.
        /// </summary>
        /// <param name="node">The node.</param>
        protected RandomMultiplierPromoWinPopup(ContainerNode node)
            : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            this._backButton.Clicked += this.Close;

            // Posting the event here puts the page into its win state as part of initialization,
            // before ConfigurePopup fills in the text.
            this._page.PostStateMachineEvent(RandomMultiplierPromoWinPopup.WIN_PROMO_STATE);
        }

        /// <summary>
        /// Setups the popup's fields with winAmount and multiplier.
        /// </summary>
        /// <param name="winAmount"> The win amount.</param>
        /// <param name="multiplier"> The multiplier.</param>
        public void ConfigurePopup(long winAmount, long multiplier)
        {
            this._totalWinTextField.TextRenderer.Text = winAmount.ToCommaSeparatedString();
            // The base win is derived rather than passed in: winAmount 1000 with multiplier 4
            // gives "4 X 250 = 1000". The double casts keep the fraction, so 1000 with 3 shows
            // 333.33… instead of 333. A multiplier of 0 does not throw; it gives infinity or NaN.
            this._formulaTextField.TextRenderer.Text = $"{multiplier} X {((double) winAmount / multiplier).ToCommaSeparatedStringWithFractional()} = {((double) winAmount).ToCommaSeparatedStringWithFractional()}";
        }

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            this._page = this._sceneObject.BfSearch<ControlNode>("page");
            this._backButton = this._sceneObject.BfSearch<ButtonNode>("back_button");
            this._totalWinTextField = this._sceneObject.BfSearch<BitmapTextNode>("totalwin_text");
            this._formulaTextField = this._sceneObject.BfSearch<BitmapTextNode>("formula_text");
        }
    }
}
