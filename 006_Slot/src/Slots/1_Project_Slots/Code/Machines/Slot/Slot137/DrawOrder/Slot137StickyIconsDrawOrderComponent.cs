/*
 * Provides a sticky-icon draw-order component whose comparer ranks icons in three tiers. Icons
 * with id 1 sort after all others. Next come the icons listed as sticky. Any other pair is ordered
 * by the base comparer. When both icons fall in the first or the second tier, the tie is settled
 * by the default icon comparison.
 */
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot137.DrawOrder
{
    class Slot137StickyIconsComparer : StickyIconsComparer
    {
        public Slot137StickyIconsComparer(IList<int> upperDrawOrderIcons, IList<int> stickyIndexes)
            : base(upperDrawOrderIcons, stickyIndexes)
        {

        }

        public override int Compare(global::ReelsEngine.ReelsSceneObjects.IconsInfo a, global::ReelsEngine.ReelsSceneObjects.IconsInfo b)
        {
            var bonusA = a.Id == 1;
            var bonusB = b.Id == 1;

            if (bonusA && bonusB)
                return DefaultIconsComparer.CompareTo(a, b);

            if (bonusA)
                return 1;

            if (bonusB)
                return -1;

            // Membership is checked against the icon id, so stickyIndexes must hold icon ids. For
            // example, with sticky ids {5}, comparing id 5 with id 3 returns 1, so id 5 sorts
            // after id 3.
            var aS = _stickyIndexes.Contains(a.Id);
            var bS = _stickyIndexes.Contains(b.Id);

            if (aS && bS)
                return DefaultIconsComparer.CompareTo(a, b);

            if (aS)
                return 1;

            if (bS)
                return -1;

            return base.Compare(a, b);
        }
    }

    class Slot137StickyIconsDrawOrderComponent : MultiEngineStickyIconsDrawOrderComponent
    {
        public Slot137StickyIconsDrawOrderComponent(List<int> icons, params int[] stickyIndexes)
            : base(icons, stickyIndexes)
        {

        }

        protected override IComparer<global::ReelsEngine.ReelsSceneObjects.IconsInfo> CreateStickyIconsComparer(IList<int> upperDrawOrderIcons, IList<int> stickyIndexes)
        {
            return new Slot137StickyIconsComparer(upperDrawOrderIcons, stickyIndexes);
        }
    }
}
