/*
 * Orders icons by their position in the sticky id list, falling back to the default draw order
 * when positions are equal.
 */
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot155 {
    internal class Slot155IconsComparer : DefaultIconsComparer {
        private readonly IList<int> _stickyIndexes;

        public Slot155IconsComparer(List<int> upperDrawOrderIcons, IList<int> stickyIndexes)
                : base(upperDrawOrderIcons) {
            _stickyIndexes = stickyIndexes;
        }

        public override int Compare(IconsInfo a, IconsInfo b) {
            var resultA = _stickyIndexes.IndexOf(a.Id);
            var resultB = _stickyIndexes.IndexOf(b.Id);

            if (resultA == resultB) {
                return CompareTo(a, b);
            }

            // Ids missing from the list get -1 and sort first; with list [5,7], 3 sorts before 5
            // and 5 before 7.
            return resultA <= resultB ? -1 : 1;
        }
    }
}
