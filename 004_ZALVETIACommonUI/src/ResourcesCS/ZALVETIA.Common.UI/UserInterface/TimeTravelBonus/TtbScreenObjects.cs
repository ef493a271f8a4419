/*
 * Holds lists of scene nodes for the time-travel bonus screen. Each list is created empty with its
 * object and cannot be replaced, so callers fill and read them in place.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.TimeTravelBonus
{
    public class TtbScreenObjects
    {
        public List<IReadOnlyCollection<ColorCorrectionNode>> HologramItemsList { get; } = new List<IReadOnlyCollection<ColorCorrectionNode>>();

        public List<ContainerNode> TvEventList { get; } = new List<ContainerNode>();

        public List<IReadOnlyCollection<BitmapTextNode>> DateDayList { get; } = new List<IReadOnlyCollection<BitmapTextNode>>();

        public List<IReadOnlyCollection<BitmapTextNode>> DateMonthList { get; } = new List<IReadOnlyCollection<BitmapTextNode>>();

        public List<IReadOnlyCollection<BitmapTextNode>> DateYearList { get; } = new List<IReadOnlyCollection<BitmapTextNode>>();
    }
}
