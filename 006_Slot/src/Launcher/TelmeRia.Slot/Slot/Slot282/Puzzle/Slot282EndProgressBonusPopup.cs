/*
 * Popup view loaded from the progress map win scene. It finds the total-win text and back button
 * by id, writes the prize as a comma-separated number, and closes with Unit.Nothing when the back
 * button is clicked.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot282.Puzzle
{
    [SlotResource("slot/progress_map/win/scene.object")]
    public class Slot282EndProgressBonusPopup : PopupV3Layout<Unit>
    {
        private BitmapTextNode? _multiplierText;

        private ButtonNode? _closeButton;

        public Slot282EndProgressBonusPopup(ContainerNode node) : base(node)
        {
        }

        public void SetWinAmount(double winAmount)
        {
            // Valid only after InitializeComponents has found the text node; called earlier, it
            // throws on the null field.
            _multiplierText!.TextRenderer.Text = winAmount.ToCommaSeparatedString();
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _multiplierText = _sceneObject.FindById<BitmapTextNode>("totalwin_text");
            _closeButton = _sceneObject.FindById<ButtonNode>("back_button");
            _closeButton.Clicked += OnClosePressed;
        }

        private void OnClosePressed()
        {
            Close(Unit.Nothing);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Unhooks the click handler attached in InitializeComponents.
            _closeButton!.Clicked -= OnClosePressed;
        }
    }
}
