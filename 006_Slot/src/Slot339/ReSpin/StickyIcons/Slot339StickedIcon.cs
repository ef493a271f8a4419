/*
 * Pairs a sticky icon UI control with the grid point where it sits.
 */
using TelmeRia.Slot.Slot.Slot339.ReSpins.UI;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons
{
    public class Slot339StickedIcon
    {
        public Slot339StickyIconUIControl Icon { get; set; }
        public Point Position { get; set; }
    }
}
