/*
 * Binds the free-spins retrigger popup to its scene; the start button, count text and show, idle
 * and hide phases come from TriggerFreeSpinsPopupBase.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Base;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.ReTrigger
{
    [SlotResource("slot/popups/free_spins/re_trigger.object")]
    public class ReTriggerFreeSpinsPopup : TriggerFreeSpinsPopupBase
    {
        public ReTriggerFreeSpinsPopup(ContainerNode node)
            : base(node)
        {
        }
    }
}
