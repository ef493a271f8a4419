/*
 * Popup that shows a cash-pay win amount. The base layout initializes first, then the text node
 * with id pay_text is looked up, and SetWinAmount writes the amount into it with comma separators.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot180
{
    [SlotResource("slot/popups/cash_pay/scene.object")]
    class Slot180CashPayPopup : PopupV3Layout<Unit>
    {
        private const string PayTextName = "pay_text";

        private BitmapTextNode _text;

        public Slot180CashPayPopup(ContainerNode node)
            : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _text = _sceneObject.FindById<BitmapTextNode>(PayTextName);
        }

        /// <summary>
        /// Call this only after InitializeComponents, because _text is assigned there.
        /// </summary>
        public void SetWinAmount(long winAmount)
        {
            _text.TextRenderer.Text = winAmount.ToCommaSeparatedString();
        }
    }
}
