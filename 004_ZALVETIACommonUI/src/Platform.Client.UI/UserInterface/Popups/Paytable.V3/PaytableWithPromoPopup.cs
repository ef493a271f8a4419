/*
 * Paytable popup with the same behaviour as PaytablePopup, loaded from the promo scene object
 * named in its SlotResource attribute.
 */
using JetBrains.Annotations;

using Monosyne;
using Monosyne.Scene.V3;

using Slots.Common.Scene.Resources.Slot;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Paytable.V3
{
    [UsedImplicitly]
    [SlotResource("slot/popups/paytable/promo.object")]
    public class PaytableWithPromoPopup : PaytablePopup
    {
        public PaytableWithPromoPopup(ContainerNode node) : base(node)
        {
        }
    }
}
