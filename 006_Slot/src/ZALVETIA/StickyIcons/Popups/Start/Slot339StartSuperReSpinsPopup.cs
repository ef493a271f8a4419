/*
 * Binds the super re-spins start popup scene resource to the standard start re-spins popup
 * behaviour and adds nothing of its own.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.Start;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.Popups.Start;

[SlotResource("slot/popups/re_spins/super_rs.object")]
public class Slot339StartSuperReSpinsPopup : StartReSpinsPopup
{
    public Slot339StartSuperReSpinsPopup(ContainerNode node) : base(node) 
    {
    }
}
