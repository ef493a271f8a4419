using System.Collections.Generic;
using Monosyne;

namespace Slots.Common.Utils
{
    /// <summary>Compares two cells of the reels by their coordinates.</summary>
    public class PointEqualityComparer : IEqualityComparer<Point>
    {
        public bool Equals(Point x, Point y) => x.X == y.X && x.Y == y.Y;

        public int GetHashCode(Point point) => (point.X * 397) ^ point.Y;
    }
}
