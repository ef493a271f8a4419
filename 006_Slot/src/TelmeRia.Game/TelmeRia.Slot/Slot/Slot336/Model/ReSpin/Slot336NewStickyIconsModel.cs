/*
 * Holds the grid positions of icons that became sticky, as a list of points.
 */
using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot336.Model.ReSpin
{
    public class Slot336NewStickyIconsModel
    {
        public List<Point> Positions { get; set; }

        public Slot336NewStickyIconsModel(List<Point> positions)
        {
            Positions = positions;
        }
    }
}
