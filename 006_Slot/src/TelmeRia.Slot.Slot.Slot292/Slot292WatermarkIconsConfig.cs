using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot270.Configs;

namespace TelmeRia.Slot.Slot.Slot292
{
    /// <summary>
    /// Settings for IWatermarkIconsConfig: icon id lists for watermark, flying, sequentially and
    /// parallel animated icons. It also holds per-icon and total limits, a pre-fly delay, a
    /// show-on-start flag and an int-to-list map.
    /// </summary>
    public class Slot292WatermarkIconsConfig:IWatermarkIconsConfig
    {
        public IList<int> WatermarkIcons { get; set; }
        public int MaxWatermarkOnIconAmount { get; set; }
        public int BeforeFlyDelayDuration { get; set; }
        public int TotalWatermarkFeatureLimit { get; set; }
        public bool IsShowWatermarksOnSlotStart { get; set; }
        public IList<int> FlyingWatermarkIcons { get; set; }
        public IList<int> SequentalAnimatedIcons { get; set; }
        public IList<int> ParallelAnimatedIcons { get; set; }
        public Dictionary<int, List<int>> WatermarkIconsMapDictionary { get; set; }
    }
}
