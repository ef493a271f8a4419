using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Slot.Components.LockItLink.Rect
{
    /// <summary>
    /// A lock-it-link stack of the rect kind: the rectangle of cells it covers (in reels and rows), the cells'
    /// positions and the stack's reward.
    /// </summary>
    public class RectLockItLinkStackItem
    {
        public Rectangle Bounds { get; set; }
        public List<int> Positions { get; set; }
        public double Reward { get; set; }
    }
}
