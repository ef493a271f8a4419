/*
 * Re-spins start popup bound to a resource path with one placeholder, filled with the mode index
 * by the start controller.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.Start;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Popus
{
    [DynamicSlotResource("slot/popups/re_spins/start_{0}.object")]
    public class Slot349StartReSpinsPopup : StartReSpinsPopup
    {
        public Slot349StartReSpinsPopup(ContainerNode node) : base(node)
        {
        }
    }
}
