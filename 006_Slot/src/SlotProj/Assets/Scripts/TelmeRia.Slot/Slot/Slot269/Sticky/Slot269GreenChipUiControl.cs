/*
 * Binds Slot269ChipUiControlBase's behavior to the green chip object named in the resource
 * attribute; the constructor only passes the root node on.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot269.Sticky
{
    /// <summary>The green sticky chip of slot 269.</summary>
    [NotUniquePerMoment(30)]
    [SlotResourceAttribute("slot/sticky_icons/green.object")]
    public class Slot269GreenChipUiControl : Slot269ChipUiControlBase
    {
        public Slot269GreenChipUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
