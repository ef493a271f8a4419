/*
 * Draw-order comparer that sorts reverse icons after all others. Between two reverse icons it
 * swaps the CompareTo arguments, which inverts their order. Any other pair is left to the default
 * comparer and its upper-draw-order list.
 */
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot79
{
    internal class Slot79IconsComparer : DefaultIconsComparer
    {
        private readonly List<int> _reverseIcons;

        public Slot79IconsComparer(List<int> reverseIcons, List<int> upperDrawOrderIcons) : base(upperDrawOrderIcons)
        {
            _reverseIcons = reverseIcons;
        }

        public override int Compare(IconsInfo a, IconsInfo b)
        {
            var aIs30 = _reverseIcons.Contains(a.Id);
            var bIs30 = _reverseIcons.Contains(b.Id);

            if (aIs30 && bIs30)
            {
                return CompareTo(b,a);
            }

            if (aIs30)
            {
                // A positive result places a after b.
                return 1;
            }

            if (bIs30)
            {
                return -1;
            }

            return base.Compare(a, b);
        }
    }
}
