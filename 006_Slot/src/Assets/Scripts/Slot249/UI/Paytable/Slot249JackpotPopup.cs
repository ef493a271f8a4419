/*
 * Jackpot popup for this slot, bound to its scene resource by the attribute and otherwise relying
 * on the inherited skippable popup.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot249
{
    [SlotResource(@"slot/popups/jackpot/scene.object")]
    public class Slot249JackpotPopup : InnerJackpotPopupWithSkipV3
    {
        public Slot249JackpotPopup(ContainerNode node) : base(node)
        {
        }
    }
}
