using System.Collections.Generic;

namespace TelmeRia.Slot.Components.LockItLink.Rect
{
    /// <summary>
    /// Two rect stacks are the same stack when they cover the same rectangle of cells (so the stacks of a spin
    /// that were not there before are the new ones).
    /// </summary>
    public class RectLockItLinkStackItemComparer : IEqualityComparer<RectLockItLinkStackItem>
    {
        public bool Equals(RectLockItLinkStackItem x, RectLockItLinkStackItem y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if (x == null || y == null)
            {
                return false;
            }
            return x.Bounds == y.Bounds;
        }

        public int GetHashCode(RectLockItLinkStackItem obj)
        {
            var bounds = obj.Bounds;
            return bounds == null ? 0 : (bounds.X, bounds.Y, bounds.Width, bounds.Height).GetHashCode();
        }
    }
}
