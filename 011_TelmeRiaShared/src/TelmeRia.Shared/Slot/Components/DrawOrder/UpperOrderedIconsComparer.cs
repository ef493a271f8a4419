using System.Collections.Generic;
using ReelsEngine.ReelsSceneObjects;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Shared.Slot.Components.DrawOrder
{
    // Draws the listed icons above the others, each above the ones listed before it; the rest by position.
    internal class UpperOrderedIconsComparer : DefaultIconsComparer
    {
        public UpperOrderedIconsComparer(IList<int> upperDrawOrderIcons) : base(upperDrawOrderIcons)
        {
        }

        public override int Compare(IconsInfo a, IconsInfo b)
        {
            var indexA = _upperDrawOrderIcons.IndexOf(a.Id);
            var indexB = _upperDrawOrderIcons.IndexOf(b.Id);

            if (indexA == indexB)
            {
                return CompareTo(a, b);
            }

            return indexA < indexB ? -1 : 1;
        }
    }
}
