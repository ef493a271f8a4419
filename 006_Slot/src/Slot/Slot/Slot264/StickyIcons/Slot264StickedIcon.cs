using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot264.StickyIcons
{
    /// <summary>
    /// An icon of slot 264 that sticks on its reel engine: its place, the sticky icon shown there and the icon that flies to it.
    /// </summary>
    internal class Slot264StickedIcon
    {
        public Slot264StickedIcon(IconIndex icon)
        {
            Icon = icon;
        }

        public IconIndex Icon { get; }

        public Slot264StickyIconUiControl StickyIconScene { get; set; }

        public Slot264StickyIconUiControl FlyingIconScene { get; set; }
    }
}
