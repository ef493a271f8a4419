/*
 * Re-spins end popup bound to a resource path with two placeholders; the end controller creates it
 * with two strings: a mode index and an optional suffix.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.End;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Popus
{
    [DynamicSlotResource("slot/popups/re_spins/win_{0}{1}.object")]
    public class Slot349EndOfReSpinsPopup : EndOfReSpinsPopup
    {
        public Slot349EndOfReSpinsPopup(ContainerNode node) : base(node)
        {
        }
    }
}
