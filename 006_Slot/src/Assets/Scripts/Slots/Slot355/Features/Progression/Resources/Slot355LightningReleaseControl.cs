/*
 * Release effect control tied to the icon_release resource; it adds nothing to the base's
 * positioning and state events.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot355.Features.Progression.Resources
{
    [NotUniquePerMoment(25)]
    [SlotResource("slot/sticky_icons/icon_release.object")]
    public class Slot355LightningReleaseControl : Slot355LightningControlBase
    {
        public Slot355LightningReleaseControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
