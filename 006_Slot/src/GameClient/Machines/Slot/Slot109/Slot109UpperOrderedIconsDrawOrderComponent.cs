/*
 * Replaces the icon draw-order comparers of both the static and the animated icon render objects
 * with one that also knows a list of high icons. Icons are ranked by their position in the
 * upper-order list. Two icons with the same rank, or two icons that are both in the high list,
 * fall back to the base comparison.
 */
using TelmeRia.Shared.Slot.Components.DrawOrder;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine.ReelsSceneObjects;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot109 {
    class Slot109UpperOrderedIconsDrawOrderComponent : UpperOrderedIconsDrawOrderComponent {
        private readonly IList<int> _highIcons;

        public Slot109UpperOrderedIconsDrawOrderComponent(IList<int> highIcons, IList<int> icons) : base(icons) {
            _highIcons = highIcons;
        }

        protected override void CreateStaticIconsComparer() {
            _gameEnvironment.IconRenderObject.IconDrawOrderComparer = new Slot109UpperOrderedIconsComparer(_highIcons, _upperStaticIcons);
        }

        protected override void CreateAnimIconsComparer() {
            _gameEnvironment.AnimIconRenderObject.IconDrawOrderComparer = new Slot109UpperOrderedIconsComparer(_highIcons, _upperAnimIcons);
        }
    }

    class Slot109UpperOrderedIconsComparer : UpperOrderedIconsComparer {
        private readonly IList<int> _highIcons;

        public Slot109UpperOrderedIconsComparer(IList<int> highIcons, IList<int> upperDrawOrderIcons) : base(upperDrawOrderIcons) {
            _highIcons = highIcons;
        }

        public override int Compare(IconsInfo a, IconsInfo b) {
            // IndexOf gives -1 for ids not in the list, so unlisted icons rank below index 0.
            // Example: with list [5, 9], a is 9 and b is 7, giving indices 1 and -1 and result 1,
            // which places a after b.
            var importIconPriorityIndexA = _upperDrawOrderIcons.IndexOf(a.Id);
            var importIconPriorityIndexB= _upperDrawOrderIcons.IndexOf(b.Id);

            if (importIconPriorityIndexA == importIconPriorityIndexB || (_highIcons.Contains(a.Id) && _highIcons.Contains(b.Id))) {
                return CompareTo(a, b);
            }

            // Equal indices are handled above, so the <= returns -1 only when a has the lower
            // index.
            return importIconPriorityIndexA <= importIconPriorityIndexB ? -1 : 1;
        }
    }
}
