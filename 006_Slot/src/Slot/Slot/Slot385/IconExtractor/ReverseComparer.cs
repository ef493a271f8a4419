/*
 * Orders integers from largest to smallest by comparing the second argument against the first.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot385.IconExtractor
{
    internal class ReverseComparer : IComparer<int>
    {
        public int Compare(int x, int y)
        {
            return y.CompareTo(x);
        }
    }
}
