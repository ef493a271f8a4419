using System.Collections.Generic;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot199.Components
{
    /// <summary>
    /// Compares icons by their place on the reels (reel and line): an icon drawn over the reels (an overlay or sticky
    /// object) is the same one as another at that place, whatever icon it shows.
    /// </summary>
    internal class OverlayIconsAnimationComparer : IEqualityComparer<IconIndex>
    {
        public bool Equals(IconIndex x, IconIndex y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            return x.Reel == y.Reel && x.Line == y.Line;
        }

        public int GetHashCode(IconIndex obj)
        {
            return obj == null ? 0 : obj.Reel * 397 ^ obj.Line;
        }
    }
}
