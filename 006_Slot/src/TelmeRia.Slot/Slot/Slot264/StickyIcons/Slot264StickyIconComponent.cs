using TelmeRia.Slot.SlotCommon.Slot252;
using TelmeRia.Slot.Slot.Slot252.StickyIcons;

namespace TelmeRia.Slot.Slot.Slot264.StickyIcons
{
    /// <summary>
    /// The sticky icons of slot 264's respins. Guess: 264 is built as slot 252 (its total win animation and its
    /// response providers are 252's), so its sticky icons are 252's, on 252's config; 264's own sticky controller
    /// (ISlot264StickyController on Slot264StickyLoader) is not joined yet.
    /// </summary>
    internal class Slot264StickyIconComponent : Slot252StickyIconComponent
    {
        public Slot264StickyIconComponent(Slot252Config slotConfig)
            : base(slotConfig)
        {
        }
    }
}
