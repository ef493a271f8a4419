using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.SlotCommon.Slot159
{
    /// <summary>
    /// Slot159's icons (guesses in the stand-in's icons 1 to 10): the long icon that covers the one reel's three places and
    /// lands with its animation (LandedIconComponent, Slot159LandingAnimator), and the icons that fill the reels around it.
    /// </summary>
    public static class Slot159Constants
    {
        public static readonly IList<int> LongIcons = new List<int> { 1 };

        public static readonly IList<int> LandedIcons = LongIcons;

        public static readonly IList<int> NotLandedIcons = Enumerable.Range(2, 9).ToList();
    }
}
