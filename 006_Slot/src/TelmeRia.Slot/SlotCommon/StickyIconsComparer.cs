using System.Collections.Generic;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.SlotCommon
{
    /// <summary>
    /// Draws the sticky icons above all the others (among themselves by position), the rest as the default comparer
    /// does: the upper draw order icons above the other icons.
    /// </summary>
    internal class StickyIconsComparer : DefaultIconsComparer
    {
        protected readonly IList<int> _stickyIndexes;

        public StickyIconsComparer(IList<int> upperDrawOrderIcons, IList<int> stickyIndexes) : base(upperDrawOrderIcons)
        {
            _stickyIndexes = stickyIndexes;
        }

        public override int Compare(IconsInfo a, IconsInfo b)
        {
            bool aSticky = _stickyIndexes.Contains(a.Id);
            bool bSticky = _stickyIndexes.Contains(b.Id);

            if (aSticky && bSticky)
            {
                return CompareTo(a, b);
            }

            if (aSticky != bSticky)
            {
                return aSticky ? 1 : -1;
            }

            return base.Compare(a, b);
        }
    }
}
