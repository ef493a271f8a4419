using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot137
{
    /// <summary>
    /// The icons of slot 137 (and the slots made on it) that stick in its respins: the ten moon (cash) icons and the
    /// three jackpot icons. Slot 204's giant icons map onto them (its moon icons one to one, its jackpot icons to 23-25);
    /// 1 is the scatter, 2 the wild, 3-12 the regular icons.
    /// </summary>
    public static class Slot137Constants
    {
        public static readonly IList<int> MoonStickyIconsIds = Enumerable.Range(13, 10).ToList();

        public static readonly IList<int> JackpotStickyIconsIds = new List<int> { 23, 24, 25 };
    }
}
