/*
 * Glow effect control tied to the icon_glow resource; all its behaviour comes from the lightning
 * control base.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot355.Features.Progression.Resources
{
    [NotUniquePerMoment(25)]
    [SlotResource("slot/sticky_icons/icon_glow.object")]
    public class Slot355LightningGlowControl : Slot355LightningControlBase
    {
        public Slot355LightningGlowControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
