/*
 * Loads the end free-spins popup from a scene path with a {0} placeholder and otherwise behaves
 * exactly like EndFreeSpinsPopup.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.End
{
    [DynamicSlotResource("slot/popups/freespins{0}/scene.object")]
    public class DynamicEndFreeSpinsPopup : EndFreeSpinsPopup
    {
        public DynamicEndFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }
    }
}
