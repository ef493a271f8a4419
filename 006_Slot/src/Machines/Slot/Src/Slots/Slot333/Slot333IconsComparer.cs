using System.Collections.Generic;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot333
{
    internal class Slot333IconsComparer : IComparer<IconsInfo>
    {
        protected readonly IList<int> _upperDrawOrderIcons;

        public Slot333IconsComparer(IList<int> upperDrawOrderIcons) => this._upperDrawOrderIcons = upperDrawOrderIcons;

        public virtual int Compare(IconsInfo a, IconsInfo b)
        {
            bool flag1 = this._upperDrawOrderIcons.Contains(a.Id);
            bool flag2 = this._upperDrawOrderIcons.Contains(b.Id);
            if (flag1 == flag2)
                return Slot333IconsComparer.CompareTo(a, b);
            return flag1 ? 1 : -1;
        }

        protected static int CompareTo(IconsInfo a, IconsInfo b)
        {
            int num = a.Position.X.CompareTo(b.Position.X);
            if (num != 0)
                return num;
            return b.Position.Y.CompareTo(a.Position.Y);
        }
    }
}
