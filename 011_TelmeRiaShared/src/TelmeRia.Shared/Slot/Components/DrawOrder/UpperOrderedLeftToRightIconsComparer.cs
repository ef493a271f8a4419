using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.Components.DrawOrder
{
    // Draws the listed icons above the others, each above the ones listed before it; icons of the same rank from
    // left to right (the reel first, then the line).
    internal class UpperOrderedLeftToRightIconsComparer : UpperOrderedIconsComparer
    {
        public UpperOrderedLeftToRightIconsComparer(IList<int> upperDrawOrderIcons) : base(upperDrawOrderIcons)
        {
        }
    }
}
