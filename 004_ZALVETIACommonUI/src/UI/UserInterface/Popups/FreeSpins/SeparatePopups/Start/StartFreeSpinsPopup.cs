/*
 * Binds the free-spins start popup to its scene; the start button, count text and phase methods
 * come from TriggerFreeSpinsPopupBase.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Base;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Start
{
    [SlotResource("slot/popups/free_spins/start.object")]
    public class StartFreeSpinsPopup : TriggerFreeSpinsPopupBase
    {
        public StartFreeSpinsPopup(ContainerNode node)
            : base(node)
        {
        }
    }
}
