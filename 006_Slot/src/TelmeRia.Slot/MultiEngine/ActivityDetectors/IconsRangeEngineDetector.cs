using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.MultiEngine.ActivityDetectors
{
    /// <summary>An engine is active when the view reels show one of its icons (the icons of its own range).</summary>
    public class IconsRangeEngineDetector : IActivityEngineDetector
    {
        private readonly HashSet<int> _icons;

        public IconsRangeEngineDetector(int[] icons)
        {
            _icons = new HashSet<int>(icons ?? new int[0]);
        }

        public bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            return viewReels != null && viewReels.Where(reel => reel != null).SelectMany(reel => reel).Any(_icons.Contains);
        }
    }
}
