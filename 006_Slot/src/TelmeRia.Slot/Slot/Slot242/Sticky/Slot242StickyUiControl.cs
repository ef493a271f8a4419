using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot242.Sticky
{
    /// <summary>The scene of a pig stuck to the respins' reels (slot/{pig name}.object), as 287's sticky icons load.</summary>
    [DynamicSlotResource("slot/{0}.object")]
    [NotUniquePerMoment(30)]
    internal class Slot242StickyUiControl : UiControl
    {
        public Slot242StickyUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
