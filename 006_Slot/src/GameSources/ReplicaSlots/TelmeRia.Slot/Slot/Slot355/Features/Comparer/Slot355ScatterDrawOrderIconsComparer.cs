/*
 * Orders icons for drawing purely by position: icons with a larger X come first, and icons sharing
 * an X are sorted by ascending Y.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.DrawOrder;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot355.Features.Comparer
{
    class Slot355ScatterDrawOrderIconsComparer : UpperOrderedIconsComparer
    {
        public Slot355ScatterDrawOrderIconsComparer(IList<int> upperDrawOrderIcons) : base(upperDrawOrderIcons)
        {
        }

        public override int Compare(IconsInfo a, IconsInfo b)
        {
            if (a.Position.X == b.Position.X)
            {
                return a.Position.Y == b.Position.Y ? 0 : (a.Position.Y < b.Position.Y ? -1 : 1);
            }
            // For example, a at X 3 against b at X 1 returns -1, so a sorts ahead of b.
            return a.Position.X < b.Position.X ? 1 : -1;
        }
    }
}
