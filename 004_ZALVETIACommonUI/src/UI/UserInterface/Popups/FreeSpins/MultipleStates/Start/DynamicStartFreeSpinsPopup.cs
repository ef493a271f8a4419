/*
 * Loads the start free-spins popup from a scene path with a {0} placeholder and keeps all of
 * StartFreeSpinsPopup's behaviour.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start
{
    [DynamicSlotResource("slot/popups/start_freespins{0}/scene.object")]
    public class DynamicStartFreeSpinsPopup : StartFreeSpinsPopup
    {
        public DynamicStartFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }
    }
}
