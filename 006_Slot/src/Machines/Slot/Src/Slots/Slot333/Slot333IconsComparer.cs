/*
 * Orders reel icons so those in a given upper-draw list sort after all others, and otherwise sort
 * by column and then by row, highest Y first.
 */
using System.Collections.Generic;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot333
{
    internal class Slot333IconsComparer : IComparer<IconsInfo>
    {
        protected readonly IList<int> _upperDrawOrderIcons;

        public Slot333IconsComparer(IList<int> upperDrawOrderIcons) => this._upperDrawOrderIcons = upperDrawOrderIcons;

        /// <summary>
        /// Icons in different groups order by membership alone. Within a group the order is X
        /// ascending, then Y descending, so (0,2) comes before (0,1).
        /// </summary>
        public virtual int Compare(IconsInfo a, IconsInfo b)
        {
            bool isUpperA = this._upperDrawOrderIcons.Contains(a.Id);
            bool isUpperB = this._upperDrawOrderIcons.Contains(b.Id);
            if (isUpperA == isUpperB)
                return Slot333IconsComparer.CompareTo(a, b);
            return isUpperA ? 1 : -1;
        }

        protected static int CompareTo(IconsInfo a, IconsInfo b)
        {
            int xComparison = a.Position.X.CompareTo(b.Position.X);
            if (xComparison != 0)
                return xComparison;
            return b.Position.Y.CompareTo(a.Position.Y);
        }
    }
}
