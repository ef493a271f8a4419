using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Sticky
{
    /// <summary>Orders the sticky icons by their place: reel first, then line (as Slot390StickyComparer).</summary>
    public class Slot354StickyComparer : IComparer<Slot354StickyIconUiControl>
    {
        public int Compare(Slot354StickyIconUiControl a, Slot354StickyIconUiControl b)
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
