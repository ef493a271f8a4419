/*
 * Base for the promocode scroll items. It holds the item's handling strategy and re-raises a
 * button click as ApplyClicked with that strategy. When disposing is true, it disposes the
 * strategy along with the control.
 */
using ZALVETIA.Common.UI.Model.Inbox;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene;
using System;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.Promocodes
{
    public abstract class BasePromocodeUiControl : ScrollItemUiControl
    {
        public event Action<IInboxItemHandlingStrategy> ApplyClicked;

        protected BasePromocodeUiControl(ContainerNode root) : base(root)
        {
        }

        /// <summary>
        /// Subclasses attach this to their own button's Clicked event. With no subscribers it does
        /// nothing, and the strategy is read at click time, so a value assigned later is the one
        /// delivered.
        /// </summary>
        protected void OnButtonClicked()
        {
            ApplyClicked?.Invoke(Strategy);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Strategy.Dispose();
            }

            base.Dispose(disposing);
        }

        public IInboxItemHandlingStrategy Strategy { get; set; }
    }
}
