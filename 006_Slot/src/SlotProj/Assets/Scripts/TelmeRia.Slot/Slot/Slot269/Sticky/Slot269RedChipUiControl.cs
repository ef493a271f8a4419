/*
 * Binds the shared chip behavior of Slot269ChipUiControlBase to the red chip object in its
 * resource attribute; nothing is added.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot269.Sticky
{
    /// <summary>The red (premium) sticky chip of slot 269.</summary>
    [NotUniquePerMoment(30)]
    [SlotResourceAttribute("slot/sticky_icons/red.object")]
    public class Slot269RedChipUiControl : Slot269ChipUiControlBase
    {
        public Slot269RedChipUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
