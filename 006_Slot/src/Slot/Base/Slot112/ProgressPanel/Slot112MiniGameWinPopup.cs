/*
 * Popup that shows one win amount as text. SetWin formats the number with comma separators and
 * writes it into the popup's text node; the progressive bonus flow calls it before it shows the
 * popup.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot112.ProgressPanel
{
    [DynamicSlotResource("slot/popups/progressbar/{0}/scene.object")]
    public class Slot112MiniGameWinPopup : PopupV3Layout<Monosyne.Unit>
    {
        private ButtonNode _backButton;
        private BitmapTextNode _winAmountTextNode;

        public Slot112MiniGameWinPopup(ContainerNode node) : base(node)
        {
        }

        public void SetWin(long value)
        {
            _winAmountTextNode.TextRenderer.Text = value.ToCommaSeparatedString();
        }
    }
}
