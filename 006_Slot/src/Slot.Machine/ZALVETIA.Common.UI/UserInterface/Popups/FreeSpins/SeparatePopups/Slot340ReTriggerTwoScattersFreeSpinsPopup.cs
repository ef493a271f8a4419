/*
 * Popup view for the two-scatter re-trigger. The SlotResource attribute names its resource path,
 * and all its behaviour comes from TriggerFreeSpinsPopupBase.
 */
namespace TelmeRia.Slot.Slot.Slot340.FreeSpins.Popup
{
    using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Base;
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources.Slot;

    [SlotResource("slot/popups/free_spins/re_trigger_x3.object")]
    public class Slot340ReTriggerTwoScattersFreeSpinsPopup : TriggerFreeSpinsPopupBase
    {
        public Slot340ReTriggerTwoScattersFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }
    }
}
