/*
 * Orders sticky icons by X, then by Y. For example, (1,2) comes before (1,3), which comes before
 * (2,0).
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.Sticky
{
    public class Slot390StickyComparer : IComparer<Slot390BaseStickyIcon>
    {
        public int Compare(Slot390BaseStickyIcon a, Slot390BaseStickyIcon b)
        {
            var result = a.CurrentPosition.X.CompareTo(b.CurrentPosition.X);
            if (result != 0)
            {
                return result;
            }

            return a.CurrentPosition.Y.CompareTo(b.CurrentPosition.Y);
        }
    }
}
