using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot262.StickyIcons
{
    /// <summary>
    /// An icon of slot 262 that sticks in the re-spins: its place and the sticky icon shown there (as slot 264's).
    /// </summary>
    internal class Slot262StickedIcon
    {
        public Slot262StickedIcon(IconIndex icon)
        {
            Icon = icon;
        }

        public IconIndex Icon { get; }

        public Slot262StickyIconUiControl StickyIconScene { get; set; }
    }
}
