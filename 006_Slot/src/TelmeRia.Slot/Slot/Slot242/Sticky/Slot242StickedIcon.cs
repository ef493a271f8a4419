using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot242.Sticky
{
    /// <summary>
    /// A pig icon stuck to the reels during the respins: where it stands, the scene that shows it, and its price.
    /// </summary>
    public class Slot242StickedIcon
    {
        public Slot242StickedIcon(IconIndex icon)
        {
            Icon = icon;
        }

        public IconIndex Icon { get; }

        public ControlNode IconScene { get; set; }

        public double Price { get; set; }
    }

    /// <summary>Two sticked icons are the same when they stand on the same reel and line.</summary>
    public class Slot242StickedIconComparer : IEqualityComparer<Slot242StickedIcon>
    {
        public bool Equals(Slot242StickedIcon x, Slot242StickedIcon y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            return x.Icon.Reel == y.Icon.Reel && x.Icon.Line == y.Icon.Line;
        }

        public int GetHashCode(Slot242StickedIcon obj)
        {
            return obj.Icon.Reel * 397 ^ obj.Icon.Line;
        }
    }

    public static class Slot242StickedIconExtensions
    {
        /// <summary>The icons ordered line by line, and in a line reel by reel.</summary>
        public static List<Slot242StickedIcon> SortByPosition(this List<Slot242StickedIcon> icons)
        {
            return icons.OrderBy(x => x.Icon.Line).ThenBy(x => x.Icon.Reel).ToList();
        }
    }
}
