/*
 * Data carrier for reshaping big scatter shapes in free spins: shapes to remove and to draw,
 * overlapping and previous position names, new sticky icons and icons to re-enable.
 */
using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Dto
{
    public class Slot379ReshapeBigScatModel
    {
        public List<Point> ShapeToRemoveCoordinates { get; set; }
        public List<string> OverlappingPositions { get; set; }
        public List<Point> NewStickyIcons { get; set; }
        public List<Point> IconsToReEnable { get; set; }
        public List<List<Point>> ShapesToDraw { get; set; }
        public List<string> PreviousPositionsNames { get; set; }
    }
}
