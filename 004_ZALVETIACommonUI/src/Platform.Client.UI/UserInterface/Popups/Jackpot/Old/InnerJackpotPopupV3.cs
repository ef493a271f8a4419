/*
 * Jackpot win popup that shows a total in the totalWin_text node and closes when the back button
 * is pressed. The button is found with BfSearch, hooked in OnInitialize and unhooked in Dispose.
 * Subclasses change the number format through FormatWin and the back action through
 * OnBackButtonClicked.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

using Slots.Common.Scene.Resources.Slot;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old
{
    [DynamicSlotResource("{slot/popups/jackpot/scene.object}")]
    public class InnerJackpotPopupV3 : PopupV3Layout<Unit>
    {
        protected ButtonNode BackButton;
        protected AbstractTextRendererNode TotalWinTxt;

        public InnerJackpotPopupV3(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            TotalWinTxt = _sceneObject.FindById<AbstractTextRendererNode>("totalWin_text");
            BackButton = _sceneObject.BfSearch<ButtonNode>("back_button");
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            BackButton.Clicked += OnBackButtonClicked;
        }

        public virtual void SetWin(long totalWin)
        {
            TotalWinTxt.TextRenderer.Text = FormatWin(totalWin);
        }

        protected virtual string FormatWin(long totalWin)
        {
            return totalWin.ToCommaSeparatedString();
        }

        /// <summary>
        /// Virtual so subclasses can run their own steps before the base Close, as the skip variant
        /// does to stop its counter.
        /// </summary>
        protected virtual void OnBackButtonClicked()
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            BackButton.Clicked -= OnBackButtonClicked;
            base.Dispose(disposing);
        }
    }
}
