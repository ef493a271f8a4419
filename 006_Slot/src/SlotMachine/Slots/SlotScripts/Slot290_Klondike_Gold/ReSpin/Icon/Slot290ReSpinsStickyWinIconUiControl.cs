/*
 * Win variant of the re-spin sticky icon control. It uses the same node selection and state
 * machine calls, bound to a separate dynamic resource pattern with three format slots.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Icon
{
    [NotUniquePerMoment(53)]
    [DynamicSlotResource("slot/icons_rs/rs_icons_win_{0}_{1}_{2}.object")]
    public class Slot290ReSpinsStickyWinIconUiControl : Slot290ReSpinsStickyIconUiControl
    {
        public Slot290ReSpinsStickyWinIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
