/*
 * Orders free-spin shape controls ascending by the number of scatters their dimension contains,
 * then by the Y and then the X of the current position.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes
{
    public class Slot379ShapesComparer : IComparer<Slot379FsShapeUiControl>
    {
        public int Compare(Slot379FsShapeUiControl x, Slot379FsShapeUiControl y)
        {
            var valueComparison = x.Dimension.GetNumberOfScatsContained().CompareTo(y.Dimension.GetNumberOfScatsContained());
            if (valueComparison != 0)
            {
                return valueComparison;
            }

            // Example: two shapes with equal counts at Y 1 and Y 2 sort the Y 1 shape first.
            valueComparison = x.CurrentPosition.Y.CompareTo(y.CurrentPosition.Y);
            if (valueComparison != 0)
            {
                return valueComparison;
            }

            return x.CurrentPosition.X.CompareTo(y.CurrentPosition.X);
        }
    }
}
