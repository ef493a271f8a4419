/*
 * Wraps a start-slot popup container node and hands it unchanged to StartSlotPopup, adding no
 * behaviour.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.StartSlot.V3;
using Monosyne.Scene.V3;
using TelmeRia.Shared.Slot.Events;

namespace TelmeRia.Slot.Slot.Slot238
{
    public class Slot238StartSlotPopup : StartSlotPopup
    {
        public Slot238StartSlotPopup(ContainerNode node) : base(node)
        {
        }
    }
}
