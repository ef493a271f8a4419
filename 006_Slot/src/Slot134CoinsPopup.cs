/*
 * Popup for the coins scene resource that shows one scatter payout. InitializeComponents finds the
 * pay control and its text node, SetWinAmount writes a comma-separated amount into that node, and
 * Show and Hide post "show" and "hide" events to the pay control, returning the task from each
 * post.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot134.Scatter
{
    [SlotResource("slot/popups/coins/scene.object")]
    internal class Slot134CoinsPopup : PopupV3Layout<Unit>
    {
        protected ControlNode ScatterPay;
        protected BitmapTextNode ScatterPayTextField;

        public Slot134CoinsPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            ScatterPay = _sceneObject.FindById<ControlNode>("scatter_pay");
            ScatterPayTextField = _sceneObject.FindById<BitmapTextNode>("scatter_pay_txt");
        }

        /// <summary>
        /// Call this before Show so the amount is already in place when the popup appears; the
        /// wheel component passes the progressive prize here.
        /// </summary>
        public void SetWinAmount(long value)
        {
            ScatterPayTextField.TextRenderer.Text = value.ToCommaSeparatedString();
        }

        public Task Show()
        {
            return ScatterPay.PostStateMachineEventAsync("show");
        }

        public Task Hide()
        {
            return ScatterPay.PostStateMachineEventAsync("hide");
        }
    }
}
