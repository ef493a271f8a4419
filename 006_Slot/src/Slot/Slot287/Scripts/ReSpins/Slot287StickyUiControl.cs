/*
 * Scene control type that the sticky icon processor loads by icon name for each sticky re-spin
 * icon object; it adds nothing to UiControl.
 */
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    [DynamicSlotResource("slot/{0}.object")]
    [NotUniquePerMoment(30)]
    internal class Slot287StickyUiControl : UiControl
    {
        public Slot287StickyUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
