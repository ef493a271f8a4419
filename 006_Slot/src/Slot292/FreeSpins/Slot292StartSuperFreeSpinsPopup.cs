/*
 * Super free-spins start popup: it behaves exactly like Slot292StartFreeSpinsPopup but loads from
 * the scene resource named in its SlotResource attribute.
 */
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot292.FreeSpins
{
    [SlotResource("album/popups/start_super_freespins/scene.object")]
    public class Slot292StartSuperFreeSpinsPopup : Slot292StartFreeSpinsPopup
    {
        public Slot292StartSuperFreeSpinsPopup(Monosyne.Scene.V3.ContainerNode node) : base(node)
        {
        }
    }
}
