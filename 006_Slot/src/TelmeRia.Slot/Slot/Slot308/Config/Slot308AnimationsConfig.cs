/*
 * Default animation timings and the icon ids that get a short animation; the config loader can
 * replace all of them.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot308.Config
{
    class Slot308AnimationsConfig
    {
        public int DelayAfterFrameAnim { get; set; } = 500;

        public int IconAnimationDuration { get; set; } = 3000;
    
        public IList<int> IconsWithShortAnimation { get; set; } = new List<int>{8,9,10,11};
    }
}
