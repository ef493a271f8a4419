/*
 * Jackpot popup bound to the "slot/popups/jackpot/scene.object" resource through the attribute.
 * All behavior comes from InnerJackpotPopupV3; the constructor only forwards the node.
 */
using Monosyne.Scene.V3;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    [DynamicSlotResource("slot/popups/jackpot/scene.object")]
    internal class Slot287JackpotPopup : InnerJackpotPopupV3
    {
        public Slot287JackpotPopup(ContainerNode node) : base(node)
        {
        }
    }
}
