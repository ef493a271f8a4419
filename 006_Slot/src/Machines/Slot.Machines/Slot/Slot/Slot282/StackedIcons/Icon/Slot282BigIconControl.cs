/*
 * Big icon control loaded from a dynamic resource path filled with the icon id, height and width.
 */
using TelmeRia.Slot.Components.BigIcon.Control;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot282.StackedIcons.Icon
{
    [DynamicSlotResource("slot/stacked_anim_{0}/stacked_icon_{1}x{2}.object")]
    public class Slot282BigIconControl : BigIconUiControl
    {
        public Slot282BigIconControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
